/*
 * Sets the mixer's Music parameter in decibels: slider value 1 gives 0, 0.1 gives -50.
 */
using UnityEngine;
using UnityEngine.Audio;

public class VolControl : MonoBehaviour
{
    public AudioMixer mixer;

    public void SetLevel(float sliderValue){
        mixer.SetFloat("Music", Mathf.Log10(sliderValue)*50);
    }

}
