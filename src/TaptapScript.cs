/*
 * Calls methods on the current Android activity to download or open the TapTap client, and
 * receives license results through the OnTaptap_ methods. Each of those methods stores a status in
 * LisenceOK (1, -1 or -2) and passes the same value to LevelManager.self.OnTaptap.
 */
using UnityEngine;

public class TaptapScript : MonoBehaviour
{
    [HideInInspector] public int LisenceOK;
    
    void Start()
    {
        // Zero means no license result has arrived yet.
        LisenceOK = 0;
    }

    public void Log(string str)
    {
        Debug.Log(str);
    }
    public void Download()
    {
        Log("try to download");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("DownloadTaptap");
    }

    public void StartTaptap()
    {
        Log("try to startTaptap");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("OpenTapTap");
    }

    public void OnTaptap_LicenseOK()
    {
        Log("OnTaptap_LicenseOK");
        LisenceOK = 1;
        LevelManager.self.OnTaptap(1);
    }

    public void OnTaptap_LicenseNo()
    {
        Log("OnTaptap_LicenseNo");
        LisenceOK = -1;
        LevelManager.self.OnTaptap(-1);
    }

    public void OnTaptap_NotInstalled()
    {
        Log("OnTaptap_NotInstalled");
        LisenceOK = -2;
        LevelManager.self.OnTaptap(-2);
    }
}
