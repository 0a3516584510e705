using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lock panel: -1 shows the licence refused with a retry button, -2 the store app missing
/// with a download button.
/// </summary>
public class PanelTaptap : MonoBehaviour
{
    public Text txt_state;
    public GameObject btn_retry;
    public GameObject btn_download;

    public void SetState(int state)
    {
        gameObject.SetActive(true);
        txt_state.text = state == -1 ? "Licence refused" : "Store app missing";
        btn_retry.SetActive(state == -1);
        btn_download.SetActive(state == -2);
    }
}
