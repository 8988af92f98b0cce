/*
 * Places the player when a scene starts, either at the position saved for a loaded game or at the
 * teleport object whose name matches the gate recorded by the last FadeManager.Fade call. It also
 * fades the screen in from black and plays a door sound chosen by the gate name. It then clears
 * the loaded-game flag so that later scene entries use gates.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class Destination : MonoBehaviour {

	private GameObject John;
    private GameObject destination;
    private GameObject[] gates;
	private Raycast_pointer ray;
	private FadeManager fad;
    private string gate;
    public AudioClip closeDoor;
    public AudioClip closeBigDoor;
    private AudioSource audi;
    private NoDestroy nodestroy;

	// Use this for initialization
	void Start () {
		John = GameObject.FindGameObjectWithTag("Player");
		fad = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<FadeManager> ();
        gates = GameObject.FindGameObjectsWithTag("teleport");
        // This must be read before the Fade call below, because that call overwrites the static
        // Gate with null.
        gate = FadeManager.Gate;
        audi = GetComponent<AudioSource>();

        nodestroy = GameObject.FindGameObjectWithTag("StatusGame").GetComponent<NoDestroy>();

        // A false showing flag fades from black to clear; with a duration of 4.25 the alpha drops
        // by 2/4.25 per second, so the fade takes about 2.1 seconds.
        fad.Fade(null, false, 4.25f, true);
        if(nodestroy.LoadedGame)
        {
          John.transform.position = nodestroy.JohnPos.transform.position;
          John.transform.rotation = nodestroy.JohnPos.transform.rotation;
        }
        else
        {
            for (int i = 0; i < gates.Length; i++)
            {
                // Gate names are matched exactly against object names; if no teleport matches, the
                // player keeps its scene position and no sound plays.
                if (gate == gates[i].name)
                {
                  John.transform.position = gates[i].transform.position;
                  John.transform.rotation = gates[i].transform.rotation;

                  if (gates[i].name == "Room_0F_principal")
                  {
                    GlobalFog fog = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlobalFog>();
                    Text dialog = GameObject.Find("Dialogs").GetComponent<Text>();
                    fog.height = 7;
                    dialog.text = string.Empty;
                    dialog.enabled = false;
                  }

                  // These gates get the heavy door sound, the stair and elevator gates below get
                  // no sound, and every other gate gets the normal door sound.
                  if (gates[i].name == "Planta_principal" 
                  || gates[i].name == "Entrada_Hospital"
                  || gates[i].name == "Salida_principal"
                  || gates[i].name == "Morgue_01_subplanta"
                  || gates[i].name == "Morgue_01"
                  || gates[i].name == "Morgue_02_subplanta"
                  || gates[i].name == "Morgue_02"
                  || gates[i].name == "Morgue_03_subplanta"
                  || gates[i].name == "Morgue_03")
                  {
                    audi.PlayOneShot(closeBigDoor, 1f);
                  }
                  else if (gates[i].name == "Escalera_principal"
                  || gates[i].name == "Ascensor_principal"
                  || gates[i].name == "Primera_Planta"
                  || gates[i].name == "Ascensor_sub")
                  {
                    continue;
                  }
                  else
                  {
                    audi.PlayOneShot(closeDoor, 1f);
                  }
                }
            }
        }
        nodestroy.LoadedGame = false;
    }
}
