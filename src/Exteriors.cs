/*
 * Tells the CameraRig which area this object names. For INTERIORS in the two listed scenes, it
 * switches the flashlight on if it is off, setting both lights, the Active flag and the Onoff
 * label together.
 */
using UnityEngine;
using UnityEngine.UI;

public class Exteriors : MonoBehaviour {
	private FlashLight lot;
    private Text dialog;
    private CameraRig IntExt;

	void Start () {
        IntExt = GameObject.Find("CameraRig").GetComponent<CameraRig>();
        IntExt.changeLevel(this.name);

		if (this.name == "INTERIORS") {
			if (Application.loadedLevelName == "Entrada_Hospital" || Application.loadedLevelName == "Corridors") {
				lot = GameObject.Find ("SlotFlash").GetComponent<FlashLight> ();
                if (!lot.Active)
                {
                    lot.light1.SetActive(true);
                    lot.light2.SetActive(true);
                    lot.Active = true;
                    lot.Onoff = "On";
                }

			}
        }
	}

}
