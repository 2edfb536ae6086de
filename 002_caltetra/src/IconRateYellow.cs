/*
 * Update applies rateValueTail / 20 as the Image fill each time refreshAmount is set and then
 * clears the flag. Separately, it logs the current fill about every five seconds through a
 * coroutine that re-arms refresh.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IconRateYellow : MonoBehaviour
{
    public bool refreshAmount = false;
    public int rateValueTail;
    bool refresh = true;
   
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (refreshAmount)
        {
            // A tail of 15 gives 0.75 and 20 gives a full fill; Unity clamps larger values to 1.
            float fAmount = rateValueTail / 20f;

            GetComponent<Image>().fillAmount = fAmount;
            Logger.Log("IconRateYellow fAmount=" + fAmount);
            refreshAmount = false;
        }
        

        if (refresh == true)
        {
            refresh = false;
            this.MoreWordsDetailPanelOuter();
        }
        
    }

    public void MoreWordsDetailPanelOuter()
    {
        StartCoroutine(MoreWordsPanelDisappear());
    }

    IEnumerator MoreWordsPanelDisappear()
    {
       
        Logger.Log("IconRateYellow fAmount=" + GetComponent<Image>().fillAmount);
       
        yield return new WaitForSeconds(5f);
        refresh = true;
        yield return null;
    }
}
