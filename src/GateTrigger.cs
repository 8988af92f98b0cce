/*
 * When the player enters this trigger, plays the sound if this object is named Ascensor and starts
 * a 2.25 second fade to black that loads the scene mapped from this object's name.
 */
using UnityEngine;

public class GateTrigger : MonoBehaviour {

    private FadeManager fad;
    private AudioSource Soundpointers;

    // Use this for initialization
    void Start()
    {
		fad = GameObject.FindGameObjectWithTag ("CanvasJohn").GetComponent<FadeManager> ();
        Soundpointers = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider c)
    {
	      if (c.CompareTag ("Player"))
	      {
            if (this.name == "Ascensor")
            {
                Soundpointers.Play();
            }
            fad.Fade (this.name, true, 2.25f, false);
          }
    }

}
