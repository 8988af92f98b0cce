/*
 * Closes this overlay: hides its Canvas, plays its sound, brings back the player canvas and
 * joystick, and restores normal time scale.
 */
using UnityEngine;

public class Morgue02 : MonoBehaviour {
    private Canvas CanvasJohn;
    private GameObject VirtualJoy;
    private AudioSource au;
	void Start () {
        CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
        VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
        au = GetComponent<AudioSource>();
	}

    public void ExitPanel()
    {
        GetComponent<Canvas>().enabled = false;
        au.Play();
        CanvasJohn.enabled = true;
        VirtualJoy.SetActive(true);
        Time.timeScale = 1f;
    }
}
