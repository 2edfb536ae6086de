using UnityEngine;

/// <summary>
/// The picture player's back button: leaves for the host app, as the host's back does.
/// </summary>
public class BackBtnCtrl : MonoBehaviour
{
    public void DoBack()
    {
        EventManager.Send(EventType.OnBackToApp);
    }
}
