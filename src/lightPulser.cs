/*
 * Sets the light's intensity along a cosine between 0 and 2, one cycle every duration seconds.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class lightPulser : MonoBehaviour
{
    public float duration;
    public Light lt;

    private void Start()
    {
        lt = GetComponent<Light>();
    }

    void Update()
    {
        lt.intensity = Mathf.Cos(Time.time / duration * 2 * Mathf.PI) * 1f + 1f;
    }
}
