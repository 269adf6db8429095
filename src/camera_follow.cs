/*
 * Places this object at the target's position plus cameraOffset on every physics step, with no
 * smoothing.
 */
using UnityEngine;

public class camera_follow : MonoBehaviour
{
    public float followSpeed = 10f;
    public Transform target;
    public Vector3 cameraOffset;

    private void FixedUpdate()
    {
        transform.position = target.position + cameraOffset;
    }
}
