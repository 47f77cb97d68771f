/*
 * Relays UI input events to delegates that a scene can assign. These default to empty lambdas, so
 * invoking them does nothing before a scene wires them in. The pause and donation buttons call
 * Pause and UniAdsMgr directly.
 */
using UnityEngine;
using System;

public class Controller : MonoBehaviour
{
    public Pause _pause;
    public Action _OnLeft = ()=>{};
    public Action _OnRight = ()=>{};
    public Action _OnAccel = ()=>{};
    public Action _OnBack = ()=>{};
    public Action _OnStopDir = ()=>{};
    public Action _OnStopMove = ()=>{};
    public void OnLeft()
    {
        _OnLeft.Invoke();
    }
    public void OnRight()
    {
        _OnRight.Invoke();
    }
    public void OnAccel()
    {
        _OnAccel.Invoke();
    }
    public void OnBack()
    {
        _OnBack.Invoke();
    }
    public void OnStopDir()
    {
        _OnStopDir.Invoke();
    }
    public void OnStopMove()
    {
        _OnStopMove.Invoke();
    }
    public void OnPause()
    {
        // The pause panel is optional, and without one the button does nothing.
        if (null == _pause) return;
        _pause.Show();
    }
    public void OnDonation()
    {
        SingletonMono<UniAdsMgr>.Inst.Play();
    }
}
