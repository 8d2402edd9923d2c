/*
 * Eases toward a point offset above and distance behind the player, closing a Time.deltaTime share
 * of the gap each frame, e.g. 1/60 at 60 fps.
 */
using UnityEngine;

public class playerCamera : MonoBehaviour
{
    public Transform player;
    public float offset = 8f;
    public float distance = 2.5f;
    private Vector3 desiredPosition;

    void Update()
    {
        desiredPosition = new Vector3(player.position.x, player.position.y + offset, player.position.z - distance);
        transform.position = Vector3.Lerp(transform.position, desiredPosition, Time.deltaTime);
    }
}
