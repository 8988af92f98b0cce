/*
 * Each call flips this object's AudioSource between playing and stopped, so one must be attached.
 */
using UnityEngine;

public class Tele : MonoBehaviour {

    public void PlayStop()
    {
        AudioSource au = GetComponent<AudioSource>();
        if (au.isPlaying)
        {
            au.Stop();
        }
        else
        {
            au.Play();
        }
    }
}
