using System;
using UnityEngine;
[Serializable]
public class CamSmoothFollow : MonoBehaviour
{
    public Transform target;
    public float smoothSpeed;
    public CamSmoothFollow()
    {
        smoothSpeed = 5f;
    }
    public virtual void Update()
    {
        // CameraSwitcher enables this only on viewpoint 1; each frame the camera covers a share of
        // the way to its target, so it eases in rather than snapping.
        transform.position = Vector3.Lerp(transform.position, target.position, smoothSpeed * Time.deltaTime);
    }
}
