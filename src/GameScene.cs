/*
 * Sets up the game scene. Awake forces a 1024x768 fullscreen resolution, finds the player vehicle
 * and points the Controller's delegates at handlers that forward to Player. Start then plays an
 * ad, and 1.5 seconds after its callback, whatever the result, the main camera's AutoCam is
 * switched on.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameScene : MonoBehaviour
{
    Player _player;
    void OnAccel()
    {
        _player.Accel();
    }
    void OnBack()
    {
        _player.Back();
    }
    void OnLeft()
    {
        _player.Left();
    }
    void OnRight()
    {
        _player.Right();
    }
    void OnStopDir()
    {
        _player.StopDir();
    }
    void OnStopMove()
    {
        _player.StopMove();
    }
    void OnStartAutoCam()
    {
        GameObject go = GameObject.Find("Main Camera");
        AutoCam cam = go.GetComponent<AutoCam>();
        cam.SetActive(true);
    }
    void OnUniADCallback(ShowResult r)
    {
        Invoke("OnStartAutoCam",1.5f);
    }
    void Start()
    {
        SingletonMono<UniAdsMgr>.Inst.Play(OnUniADCallback);
    }
    void Awake()
    {
        Screen.SetResolution(1024,768,true);
        GameObject go = GameObject.Find("VEHICLE_SUV");
        _player = go.GetComponent<Player>();
        GameObject cgo = GameObject.Find("Controller");
        Controller controller = cgo.GetComponent<Controller>();
        // These assignments replace the Controller's empty defaults, so input does nothing until
        // Awake has run.
        controller._OnAccel = OnAccel;
        controller._OnBack = OnBack;
        controller._OnLeft= OnLeft;
        controller._OnRight = OnRight;
        controller._OnStopDir = OnStopDir;
        controller._OnStopMove = OnStopMove;
    }
}
