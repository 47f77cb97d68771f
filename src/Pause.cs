/*
 * A pause panel that shows and hides its own GameObject. Exiting plays an ad first and quits the
 * application when the ad callback fires, whatever the result.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Pause : MonoBehaviour
{
    public void Show()
    {
        SetActive(true);
    }
    public void Hide()
    {
        SetActive(false);
    }
    public void OnContinue()
    {
        Hide();
    }
    public void OnExit()
    {
        SingletonMono<UniAdsMgr>.Inst.Play(OnADCallback);
    }
    void OnADCallback(ShowResult r)
    {
        Application.Quit();
    }
    void SetActive(bool enable)
    {
        gameObject.SetActive(enable);
    }
}
