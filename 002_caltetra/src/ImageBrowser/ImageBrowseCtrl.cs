/*
 * Hides the image browser controller after Internal seconds with no pointer over it, or at once
 * when the right controller's Enter button is released. Pointer enter stops the countdown and
 * resets it. Pointer exit resumes it from zero.
 */
using System;
using FenrelorGameFramework;
using UnityEngine;
using UnityEngine.Events;
using Fenrelor;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ImageBrowser
{
    public class ImageBrowseCtrl : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        private float timeCount = 0;
        public float Internal = 3;
        private bool compute = true;

        // Update is called once per frame
        void Update()
        {
            // The button only counts while the countdown runs, so releasing Enter while the
            // pointer is over the panel does not close it.
            if (gameObject.activeSelf && compute && FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Enter))
            {
                QMonoSingleton<PicSceneManager>.Instance.ShowImageBrowserConttroller(false);
                timeCount = 0;
            }
            else
            {
                if (compute && gameObject.activeSelf)
                {
                    timeCount += Time.deltaTime;
                    if (timeCount > Internal)
                    {
                        // Hiding goes through the scene manager rather than HideSelf, and the
                        // timer restarts for the next showing.
                        QMonoSingleton<PicSceneManager>.Instance.ShowImageBrowserConttroller(false);
                        timeCount = 0;
                    }
                }
            }
        }

        public void HideSelf()
        {
            this.gameObject.SetActive(false);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            timeCount = 0;
            compute = false;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            compute = true;
        }
    }
}
