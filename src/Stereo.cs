/*
 * Runs the stereo overlay. Picking a track replaces the clip on the main camera's AudioSource and
 * plays it. The overlay then closes and releases the office's click lock.
 */
using System.Collections.Generic;
using UnityEngine;

public class Stereo : MonoBehaviour
{
    public List<AudioClip> Music = new List<AudioClip>();
    AudioSource Radio;
    // Start is called before the first frame update
    void Start()
    {
        // Uses the main camera's AudioSource, so the chosen track replaces whatever was playing
        // there.
        Radio = Camera.main.GetComponent<AudioSource>();
    }

    public void OnPlay(int i)
    {
        Radio.Stop();
        Radio.clip = Music[i];
        Radio.Play();
        Destroy(gameObject);
        // Undoes the ToggleIsClickable call from OnStereo.
        OvalOfficeController.OOC.ToggleIsClickable();
    }
}
