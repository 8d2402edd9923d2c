/*
 * Converts two 0..1 slider values to mixer decibels with Log10(value)*20: 1 gives 0 dB, 0.1 gives
 * -20 dB and 0.01 gives -40 dB.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class audioManager : MonoBehaviour
{
    public AudioMixer bgMixer;
    public AudioMixer voMixer;

    public void SetLevelBG(float BGSliderValue)
    {
        bgMixer.SetFloat("bgVol", Mathf.Log10(BGSliderValue) * 20);
    }
    public void SetLevelVO(float VOSliderValue)
    {
        voMixer.SetFloat("voVol", Mathf.Log10(VOSliderValue) * 20);
    }
}
