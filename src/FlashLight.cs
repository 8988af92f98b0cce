/*
 * Runs the flashlight inventory slot. Two light objects are switched together, and the state is
 * kept in Active, the string Onoff and a child Text label. Start restores the state from Onoff,
 * treating an empty value as off. ActiveLot toggles the state, plays the inventory sound, and
 * moves the shared selection marker and detail texts to this slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashLight : MonoBehaviour
{
    public GameObject light1;
    public GameObject light2;
    public bool Active;
    [HideInInspector]
    public Text OnOff;
    public string Onoff;
    private Text detalles;
    private Text detalles2;
    private Image Selected;
    public AudioClip inventarioSound;
    // Start is called before the first frame update
    void Start()
    {
        Selected = GameObject.FindGameObjectWithTag("Selected").GetComponent<Image>();
        detalles = GameObject.FindGameObjectWithTag("Detalles").GetComponent<Text>();
        detalles2 = GameObject.FindGameObjectWithTag("Detalles2").GetComponent<Text>();
        OnOff = GetComponentInChildren<Text>();
        
        //Comprueba si es la primera vez de la partida para asignar el valor inicial del objeto

        if (Onoff == "Off" || Onoff == string.Empty)
        {
            // The lookups above must finish before this, because the label written here is the
            // child Text found at 312.
            light1.SetActive(false);
            light2.SetActive(false);
            OnOff.text = "关";
            Onoff = "Off";
            Active = false;
        }

        else
        {

            // This branch runs for any Onoff other than "Off" or empty, not just "On", and it
            // normalises the value to "On".
            light1.SetActive(true);
            light2.SetActive(true);
            Active = true;
            OnOff.text = "开";
            Onoff = "On";
        }
        
    }

    public void ActiveLot()
    {
        GetComponent<AudioSource>().clip = inventarioSound;
        GetComponent<AudioSource>().Play();
        detalles.text = "手电筒";
        detalles2.text = "有时候关掉手电筒，有助于发现线索..";
        Selected.transform.position = transform.position;

        // The toggle reads Active rather than Onoff. Each branch updates Active, Onoff and the
        // label together, so they stay in step.
        if (Active == true)
        {
            light1.SetActive(false);
            light2.SetActive(false);
            Active = false;
            OnOff.text = "关";
            Onoff = "Off";
        }
        else
        {

            light1.SetActive(true);
            light2.SetActive(true);
            Active = true;
            OnOff.text = "开";
            Onoff = "On";
        }


    }

    
}
