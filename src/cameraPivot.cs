using UnityEngine;

public class cameraPivot : MonoBehaviour
{
    public float rotationSpeed;
    public float lerpSpeed;
    private Vector3 targetAngles;
    private float pitch;
    private float yaw;

    private void Update()
    {
        // Mouse Y is subtracted so that moving the mouse up tilts the view up.
        pitch -= rotationSpeed * Input.GetAxis("Mouse Y");
        yaw += rotationSpeed * Input.GetAxis("Mouse X");
        // Pitch and yaw are clamped before the lerp, so the view never swings past -50..15 and
        // -60..60 degrees.
        pitch = Mathf.Clamp(pitch, -50, 15);
        yaw = Mathf.Clamp(yaw, -60, 60);
        targetAngles = new Vector3(pitch, yaw, 0);
        // eulerAngles reads back in 0..360, so each axis is lerped by the shorter way round: a
        // negative target like -30 is chased from 330 up to 360, not down through 0.
        Vector3 current = transform.eulerAngles;
        transform.eulerAngles = new Vector3(Mathf.LerpAngle(current.x, targetAngles.x, lerpSpeed),
            Mathf.LerpAngle(current.y, targetAngles.y, lerpSpeed), Mathf.LerpAngle(current.z, targetAngles.z, lerpSpeed));
    }
}
