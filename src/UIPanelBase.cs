using UnityEngine;

/// <summary>
/// A full-screen UI panel that is hidden at start and shown or hidden by its buttons.
/// </summary>
public class UIPanelBase : MonoBehaviour
{
    public void init_hide()
    {
        gameObject.SetActive(false);
    }

    public virtual void onInit()
    {
    }

    public virtual void show()
    {
        gameObject.SetActive(true);
    }

    public virtual void hide()
    {
        gameObject.SetActive(false);
    }
}
