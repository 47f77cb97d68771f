/*
 * Waits a few frames and then plays an ad through UniAdsMgr, loading the "Game" scene when the ad
 * callback fires. Update takes one queued state per frame, so the six NONE entries put the PLAY_AD
 * step six frames later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.Advertisements;

[Obsolete("Not used anymore",true)]
public class ADScene : MonoBehaviour
{
    private Queue<EnumState> _q = new Queue<EnumState>();
    private enum EnumState {
        NONE,PLAY_AD
    }
    void Update()
    {
        if (_q.Count > 0) {
            DoState(_q.Dequeue());
        }
    }
    void DoState(EnumState s)
    {
        switch (s) {
            case EnumState.PLAY_AD:
                SingletonMono<UniAdsMgr>.Inst.Play(OnADCallback);
                break;
        }

    }
    /// <summary>
    /// Every ShowResult, whether the ad finished, was skipped or failed, leads to the same scene
    /// load.
    /// </summary>
    void OnADCallback(ShowResult r)
    {
        Application.LoadLevel("Game");
    }
    void Start()
    {
        _q.Enqueue(EnumState.NONE);
        _q.Enqueue(EnumState.NONE);
        _q.Enqueue(EnumState.NONE);
        _q.Enqueue(EnumState.NONE);
        _q.Enqueue(EnumState.NONE);
        _q.Enqueue(EnumState.NONE);
        _q.Enqueue(EnumState.PLAY_AD);
    }
}
