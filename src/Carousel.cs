/*
 * Runs a carousel sequence: lights on, music playing, the Room_03_subplanta collider disabled and
 * Carousel1 removed, then the object spins at 30 degrees per second about its z axis until the
 * clip ends. Afterwards the lights are destroyed, the Office key view is shown, the collider is
 * re-enabled and three meshes switch to the oxide material.
 */
using System.Collections;
using UnityEngine;

public class Carousel : MonoBehaviour {

    private GameObject lights;
    private AudioSource auCarousel;
    private ViewObjects viewobjects;
    private BoxCollider puerta;
    public Material oxide;
    /// <summary>
    /// Static, so the flag outlives this instance; Start reapplies the oxide material when the
    /// sequence already ran before this object loaded.
    /// </summary>
    public static bool isOxide;
	
    void Start () {
        auCarousel = GetComponent<AudioSource>();

        if (isOxide)
        {
            GameObject.Find("RefRep_13").GetComponent<Renderer>().material = oxide;
            GameObject.Find("RefRep_18").GetComponent<Renderer>().material = oxide;
            GameObject.Find("RefRep_19").GetComponent<Renderer>().material = oxide;

        }
	}

    public void playCarousel()
    {
        StartCoroutine(PlayStop());
    }

    IEnumerator PlayStop()
    {
        lights = GameObject.Find("CLights");
        for (int i = 0; i < lights.GetComponentsInChildren<Light>().Length; i++)
        {
            lights.GetComponentsInChildren<Light>()[i].enabled = true;
        }
        auCarousel.Play();
        puerta = GameObject.Find("Room_03_subplanta").GetComponent<BoxCollider>();
        puerta.enabled = false;
        Destroy(GameObject.Find("Carousel1"));

        while (auCarousel.isPlaying)
        {

            transform.Rotate(0f, 0f, Time.deltaTime * 30f);
            yield return null;
        }
        Destroy(lights);

        viewobjects = GameObject.FindGameObjectWithTag("ViewObject").GetComponent<ViewObjects>();
        viewobjects.ActivateView("Office key");

        puerta.enabled = true;
        GameObject.Find("RefRep_13").GetComponent<Renderer>().material = oxide;
        GameObject.Find("RefRep_18").GetComponent<Renderer>().material = oxide;
        GameObject.Find("RefRep_19").GetComponent<Renderer>().material = oxide;
        isOxide = true;

    }
}
