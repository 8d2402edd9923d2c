/*
 * Each physics step adds cloudSpeed to z, so the speed per second scales with the fixed timestep.
 */
using UnityEngine;

public class cloudMove : MonoBehaviour
{
    public float cloudSpeed;
    public Vector3 cloudPos;

    private void Start()
    {
        cloudPos = transform.position;
    }

    private void FixedUpdate()
    {
        cloudPos = new Vector3(cloudPos.x, cloudPos.y, cloudPos.z + cloudSpeed);

        transform.position = cloudPos;
    }
}
