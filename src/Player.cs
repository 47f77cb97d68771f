/*
 * Moves a Rigidbody from discrete input calls. The public methods only store a thrust and a turn
 * value. FixedUpdate applies them each physics step as a forward force and a yaw torque until a
 * stop call resets them to zero. Awake must run first so the body is cached.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public  float _forwardAcl   = 30.0f;
    public  float _backwardAcl  = 36.0f;
    public  float _turnStrenth  = 25.0f;

    /// <summary>
    /// At zero, any nonzero axis passes the checks, so only an exact 0 counts as no input.
    /// </summary>
    private float _deadZone     = 0.0f;
    private float _currThrus    = 0.0f;
    private float _curTurnAngle = 0.0f;

    private Rigidbody _body;

    public void Accel()     {        CalcMove(1.0f);   }
    public void Back()      {        CalcMove(-1.0f);  }
    public void Left()      {        CalcTurning(-1.0f);   }
    public void Right()     {        CalcTurning(1.0f);   }
    public void StopMove()  {        CalcMove(0.0f);   }
    public void StopDir()   {        CalcTurning(0.0f);}


    void CalcMove(float aclAxis)
    {
        _currThrus = 0;

        if (aclAxis > _deadZone)
        {
            // Forward and backward use separate scales: with the defaults, Accel gives 30 and Back
            // gives -36.
            _currThrus = aclAxis * _forwardAcl;
        }
        else if (aclAxis < -_deadZone)
        { 
            //backward
            _currThrus = aclAxis * _backwardAcl;
        }
    }


    void CalcTurning(float turnAxis)
    {
        _curTurnAngle = 0;
        if (Mathf.Abs(turnAxis) > _deadZone)
        { 
            // Only the signed axis is stored; _turnStrenth scales it later, so Right yields torque
            // 25 about local up.
            _curTurnAngle = turnAxis;
        }
    }


    void Update()
    {

    }
    void FixedUpdate()
    {
        if(Mathf.Abs(_currThrus) > 0.0f)
        {
            _body.AddForce(transform.forward * _currThrus);
        }

        if(_curTurnAngle > 0.0f)
        {
            _body.AddRelativeTorque(Vector3.up * _curTurnAngle * _turnStrenth);

        }
        else if(_curTurnAngle < 0.0f)
        {
            _body.AddRelativeTorque(Vector3.up * _curTurnAngle * _turnStrenth); 
        }
    }


    void Awake()
    {
        _body = GetComponent<Rigidbody>();
        // Moving the center of mass to the local origin makes torque spin the body around its
        // pivot.
        _body.centerOfMass = Vector3.zero;
    }
}
