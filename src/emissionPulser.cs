/*
 * Pulses the emission colour between black and full magenta, one cosine cycle every duration
 * seconds, with -1..1 mapped to 0..1.
 */
using UnityEngine;

public class emissionPulser : MonoBehaviour
{
    public float duration;
    private Material myMat;

    void Start()
    {
        myMat = GetComponent<Renderer>().material;
    }

    void Update()
    {
        float emission = Mathf.Cos(Time.time / duration * 2 * Mathf.PI) * 0.5f + 0.5f;
        myMat.SetColor("_EmissionColor", new Color(emission, 0, emission));
    }
}
