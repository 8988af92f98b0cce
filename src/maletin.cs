/*
 * Button handlers for the briefcase screen: leaving restores time and joystick, the battery button
 * shows the Battery view and removes the battery object, and the photo panel opens with a sound
 * and can be closed.
 */
using UnityEngine;

public class maletin : MonoBehaviour {

    private ViewObjects viewobjects;
    private Canvas maletinUI;
    private GameObject Pila;
    private AudioSource auMaletin;
    public AudioClip aud;
    public AudioClip audFoto;
    private GameObject panelFoto;
    private GameObject VirtualJoy;

	void Start () {
        maletinUI =GameObject.Find("UImaletin").GetComponent<Canvas>();
        panelFoto = GameObject.Find("MeFotoPanel");
        // The photo panel is found before hiding it, since GameObject.Find cannot locate an
        // inactive object.
        panelFoto.SetActive(false);
        auMaletin = GetComponent<AudioSource>();
        Pila = GameObject.Find("pila");
        VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
	}

    public void exit()
    {
        Time.timeScale = 1f;
        maletinUI.enabled = false;
        auMaletin.PlayOneShot(aud, 1f);
        VirtualJoy.SetActive(true);
    }
    public void pila()
    {
        viewobjects = GameObject.FindGameObjectWithTag("ViewObject").GetComponent<ViewObjects>();
        viewobjects.ActivateView("Battery");
        Destroy(Pila);
    }
    public void MeFoto()
    {
        auMaletin.PlayOneShot(audFoto, 1f);
        panelFoto.SetActive(true);
    }
    public void exitFoto()
    {
        panelFoto.SetActive(false);
    }
}
