/*
 * Eases the camera toward the Target's position and facing once SetActive(true) has been called,
 * and leaves it still until then.
 */
using UnityEngine;

public class AutoCam : MonoBehaviour
{
    public GameObject Target;
    Transform _standardPos;
    Transform _lookAtPos;
    bool _isActive;
    public void SetActive(bool isActive)
    {
        _isActive = isActive;
    }
    public float _smooth = 3;
    // Use this for initialization
    void Start()
    {
        _standardPos = Target.transform;
    }

    void FixedUpdate()
    {
        if (!_isActive)
            return;
        // Each step covers a fixed fraction of the remaining gap, e.g. 0.02 s × 3 = 6%, so the
        // camera slows as it closes in.
        transform.position = Vector3.Lerp(transform.position, _standardPos.position, Time.deltaTime * _smooth);
        transform.forward = Vector3.Lerp(transform.forward, _standardPos.forward, Time.deltaTime * _smooth);
    }
}
