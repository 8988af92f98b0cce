/*
 * Turns a tap on the pointer into the action for whatever the raycast is aiming at. It branches
 * first on the icon kind, then on the target's name. Start must run first, because PulsePointer
 * uses the view, sound, dialog, fade, inventory-slot and notes references that Start caches. The
 * SlotStandard slots act as the inventory: an item is used up by setting its slot sprite to Empty
 * and calling ReorderSlot. Short dialog lines are shown here and hidden by two timed coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class Pointers : MonoBehaviour{
	

	private ViewObjects viewobjects;
	private PointLook pointLook;
	private Raycast_pointer ray;
	/// <summary>
	/// Name of the last target that was picked up or looked at, copied from the raycast.
	/// </summary>
	public string nom;
	public Color MyColor;
	public AudioClip openDoor;
	public AudioClip closed;
	public AudioClip ascensor;
	public AudioClip closed_ascensor;
	public AudioClip interctuar;
	public AudioClip openBigDoor;
	public AudioClip openDoor_1A;
	public AudioClip Drag;
	public AudioClip cuadro;
	public AudioClip clickPuzzles;
	public AudioClip voicePentagram;
	public AudioClip closed_metallic;
	public AudioClip maletinAu;
	public AudioClip morgue2Paper;
	public AudioClip openSafeBox;


	public LayerMask objects;
	private AudioSource Soundpointers;
	private FadeManager fad;
	private Text dialog;
	private string gate;
	private Raycast_pointer pointerImage;



	private Rigidbody cuadro_01;
	
	private Armario armario;
	private Projector projector;
	private SlotStandard Slot;
	private GameObject cable;
	private BoxCollider DoorAscensor;

	private InventoryButton mapActive;
	private Pentagram pentagrama;
	private NoDestroy extraSave;

	private Canvas CanvasJohn;

	private GameObject VirtualJoy;
	private bool noKey;

	private NumericPad morguePad;

	private Canvas maletinUI;

	/// <summary>
	/// Text entries of the notebook; an empty text counts as a free entry.
	/// </summary>
	private Text[] notes;
	


	/// <summary>
	/// Each reference is found by tag or by name. If one is missing from the scene, the
	/// GetComponent call on the null result throws here.
	/// </summary>
	void Start(){

		viewobjects= GameObject.FindGameObjectWithTag("ViewObject").GetComponent<ViewObjects>();
		pointLook= GameObject.FindGameObjectWithTag("PointLook").GetComponent<PointLook>();
		ray = GameObject.FindWithTag("RayCast").GetComponent<Raycast_pointer>();
		Soundpointers = GetComponent<AudioSource> ();
		dialog = GameObject.Find("Dialogs").GetComponent<Text>();
		dialog.enabled= false;
		fad = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<FadeManager>();
		Slot = GameObject.Find("StandarSlot").GetComponent<SlotStandard>();
		extraSave = GameObject.FindGameObjectWithTag("StatusGame").GetComponent<NoDestroy>();
		
		notes = GameObject.Find("notesArray").GetComponentsInChildren<Text>();
	}

	//funcion que mira el tag del juego object que colisiono con el raycast si el objecto  tiene la tag de interactuable miran para cada tag que tiene y segun que tag tenga hace una cosa.

	public void PulsePointer(){
		
		// ray.icon chooses the kind of action; an icon that matches no case does nothing.
		switch (ray.icon ){
			case "CojerIcon":
			nom = ray.nombre;
			// The hit object's own tag is checked again. The item is handed to ViewObjects before
			// the scene object is destroyed.
			if (ray.hit.transform.tag.Equals ("CojerIcon")){
					ray.pointer.sprite=null;
					ray.pointer.enabled= false;
					
					viewobjects.ActivateView(nom);
					Destroy(ray.hit.transform.gameObject);
					
				}
				
			break;

			case "LookIcon":
			nom = ray.nombre;
			if(nom == "InteriorCar"){
				pointLook.ActivateView(nom);
				
			}else if (nom == "Pista_Morgue"){
				 pointLook.ActivateView(nom);
				// Scans the notes in order. A note already holding 201 ends the scan, the first
				// empty note receives 201 and a message, and other notes are skipped. With notes
				// "7", "", "" the second one gets 201.
				for (int j = 0; j<notes.Length; j++){
					if (notes[j].text != "201"){
					if (notes[j].text == string.Empty){
					notes[j].text = "201";
					dialog.enabled = true;
					dialog.text = "201 已记录到笔记";
					StartCoroutine(timeDialog());
					break;
					}
				}else{
					break;
				}
				}
			}else if (nom =="Tapa_02"){


				// Opens the case canvas with the joystick hidden and time paused; nothing in this
				// method undoes the pause.
				maletinUI = GameObject.Find("UImaletin").GetComponent<Canvas>();
				VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
				maletinUI.enabled = true;
				VirtualJoy.SetActive(false);
				Time.timeScale=0.0f;
				Soundpointers.PlayOneShot(maletinAu,1.0F);


			}else if(nom == "NotaColor"){
				GameObject.Find("PanelMorgue02").GetComponent<Canvas>().enabled = true;
				CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
				VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");

				CanvasJohn.enabled = false;
				VirtualJoy.SetActive(false);
				Soundpointers.PlayOneShot(morgue2Paper,1.0F);
				Time.timeScale=0.0f;

			}else{

			// Any other looked-at target is removed from the scene before PointLook shows its
			// image.
			Destroy(ray.hit.transform.gameObject);
				pointLook.ActivateView(nom);
				  
			}
			break;
			case "InteractIcon":

			switch(ray.nombre){
				case "Ascensor":
				
					Soundpointers.PlayOneShot(interctuar,1.0F);
					fad.Fade("Ascensor",true,3.25f,false);
				break;

				case "broken_pipe":
				
					dialog.enabled = true;
					dialog.color = Color.black;
					dialog.text = "怎样才能打破这根水管呢？...";
					// timeDialog2 waits three seconds and then restores white, undoing the black
					// colour set above.
					StartCoroutine(timeDialog2());
					
				break;

				case "Key":
				
					dialog.enabled = true;
					dialog.color = Color.black;
					dialog.text = "我不能这么做，会烧了我的手的...";
					StartCoroutine(timeDialog2());
				break;
				case "Cuadro_01":
				cuadro_01 = GameObject.Find ("Cuadro_01").GetComponent<Rigidbody>();
				cuadro_01.isKinematic = false;
				Soundpointers.PlayOneShot(cuadro,1.0F);
				Raycast_pointer.Cojido();
				break;
				
				case "Mesa_Projector":
				projector = GameObject.Find ("Mesa_Projector").GetComponent<Projector>();
				projector.ProjectorOnOff();
				break;

				case "Armario_2":
				armario = GameObject.Find("Armario_2").GetComponent<Armario>();
				armario.activa=true;
				Soundpointers.PlayOneShot(Drag,1.0F);
				break;

				case "PuzzleCable":
					cable = GameObject.Find("PuzzleCable");
					DoorAscensor = GameObject.Find("Ascensor").GetComponent<BoxCollider>();
					// The elevator door collider is turned off first. It is turned back on only
					// when a slot holding a cable sprite is found and used up.
					DoorAscensor.enabled = false;
					bool cableLoop = true;

					for(int i = 0; i< Slot.slots.Length; i++){
					
						if(Slot.slots[i].sprite.name == "cable"){
						Soundpointers.PlayOneShot(clickPuzzles,1.0F);
						Destroy(cable);
						Slot.slots[i].sprite = Resources.Load<Sprite>("Sprites/Empty");
						DoorAscensor.enabled = true;
						cableLoop = false;
						Slot.ReorderSlot();
						}
					} 
					if(cableLoop){
					dialog.enabled = true;
					dialog.text = "我需要找根电缆...";
					StartCoroutine(timeDialog2());
					}
					break;

				case "PentagramCollider":
				pentagrama = GameObject.Find("PentagramPosition").GetComponent<Pentagram>();
				
				pentagrama.createRebeckah();

				Soundpointers.PlayOneShot(voicePentagram,1.0F);


				break;
				// Each locked drawer opens the shared NumericPad_02 canvas and tells the pad which
				// drawer asked through wathMorgue. It also hides the CanvasJohn HUD and the
				// joystick and pauses time. The three drawer cases differ only in that string.
				case "Morgue_01_CLOSED":

				morguePad = GameObject.Find("NumericPad_02").GetComponentInChildren<NumericPad>();
				GameObject.Find("NumericPad_02").GetComponent<Canvas>().enabled = true;
				morguePad.wathMorgue = "Morgue_01_CLOSED";
				CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
				 VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
				CanvasJohn.enabled = false;
				VirtualJoy.SetActive(false);
				Time.timeScale=0.0f;
				break;

				case "Morgue_03_CLOSED":

				morguePad = GameObject.Find("NumericPad_02").GetComponentInChildren<NumericPad>();
				GameObject.Find("NumericPad_02").GetComponent<Canvas>().enabled = true;
				morguePad.wathMorgue = "Morgue_03_CLOSED";
				CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
				VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
				CanvasJohn.enabled = false;
				VirtualJoy.SetActive(false);
				Time.timeScale=0.0f;

				break;

				case "Morgue_02_CLOSED":
				morguePad = GameObject.Find("NumericPad_02").GetComponentInChildren<NumericPad>();
				GameObject.Find("NumericPad_02").GetComponent<Canvas>().enabled = true;
				morguePad.wathMorgue = "Morgue_02_CLOSED";
				CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
				VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
				CanvasJohn.enabled = false;
				VirtualJoy.SetActive(false);
				Time.timeScale=0.0f;
				break;

				// Same pattern as the drawers, but for the case's number pad, and with time paused
				// before the canvas is shown.
				case "Tapa_01":
				Time.timeScale=0.0f;
				GameObject.Find("numPadMaletin").GetComponent<Canvas>().enabled = true;
				CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
				VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
				CanvasJohn.enabled = false;
				VirtualJoy.SetActive(false);

				break;

				case "Carousel1":

				bool noBattery = true;

				// Uses only the first Battery found (the loop breaks) and then starts the
				// carousel. With no battery, a hint shows for two seconds.
				for(int i = 0; i< Slot.slots.Length; i++){
					
						if(Slot.slots[i].sprite.name == "Battery"){
						
						Slot.slots[i].sprite = Resources.Load<Sprite>("Sprites/Empty");
						Soundpointers.PlayOneShot(closed_metallic,1.0F);
						
						GameObject.Find("carousel").GetComponentInChildren<Carousel>().playCarousel();
						noBattery = false;
							Slot.ReorderSlot();
							break;
						}
					} 
					if(noBattery){
					dialog.enabled = true;
					dialog.text = "没有电池。。我必须认真搜索一番";
					StartCoroutine(timeDialog());
					}
				break;

				case "SafeBox":
				Time.timeScale=0.0f;
				GameObject.Find("canvasSafeBox").GetComponent<Canvas>().enabled = true;
				
				 CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
				 VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
				CanvasJohn.enabled = false;
				 // Unlike the other pad screens, this disables only the EasyJoystick component and
				 // keeps the joystick object active.
				 VirtualJoy.GetComponent<EasyJoystick>().enabled = false;
				Soundpointers.PlayOneShot(openSafeBox,1.0F);

				 break;
				case "TV":
				GameObject.Find("TV").GetComponent<Tele>().PlayStop();
				break;
				

			}




			break;

			case "DoorIcon":
			
			 // Locked doors play a sound, show a message and break out of the switch, so no fade
			 // follows. The Acolchada names play the metallic sound and carry on below, where they
			 // also get the default door sound and the fade.
			 if (ray.nombre == "closed"){

			 	Soundpointers.PlayOneShot(closed,1.0F);
			 	dialog.enabled = true;
			 	dialog.text = "门锁住了..";
			 	StartCoroutine(timeDialog());
			 	break;
			 } else if(ray.nombre == "closed_metallic"){

			 	Soundpointers.PlayOneShot(closed_metallic,1.0F);
			 	dialog.enabled = true;
			 	dialog.text = "破碎的..";
			 	StartCoroutine(timeDialog());
			 	break;
			 } else if (ray.nombre == "closed_Ascensor") {

				 	Soundpointers.PlayOneShot(closed_ascensor,1.0F);
				 	dialog.enabled = true;
				 	dialog.text = "锁住了..";
				 	StartCoroutine(timeDialog());
				break;
			 }else if (ray.nombre == "Acolchada_sub" || ray.nombre == "Acolchada_subplanta"){
			 	Soundpointers.PlayOneShot(closed_metallic,1.0F);
			 }


									

				// Every door that gets this far picks a sound from its name, then passes
				// ray.nombre to FadeManager.Fade.
				if(ray.nombre =="Ascensor"){
					Soundpointers.PlayOneShot(ascensor,1.0F);
				}
				else if (ray.nombre == "Entrada_Hospital"||ray.nombre == "Planta_principal" || ray.nombre == "Morgue_01" || ray.nombre == "Morgue_01_subplanta" || ray.nombre == "Morgue_02" || ray.nombre == "Morgue_02_subplanta" || ray.nombre == "Morgue_03" || ray.nombre == "Morgue_03_subplanta" || ray.nombre =="Salida_principal" || ray.nombre == "Ending"){

					Soundpointers.PlayOneShot(openBigDoor,1.0F);

					if(ray.nombre == "Entrada_Hospital"){
					// Going through Entrada_Hospital clears the static map flag that PointLook
					// sets on the first car view.
					InventoryButton.mapp =false;
				}
					
					
					
				}
				else if(ray.nombre == "Room_1A" ||ray.nombre == "Room_1B" || ray.nombre == "Room_1C" || ray.nombre == "Room_1D" || ray.nombre == "Room_1E" || ray.nombre == "Room_1F"){
					Soundpointers.PlayOneShot(openDoor_1A,1.0F);
				}else if(ray.nombre == "Room_1A_Primera" ||ray.nombre == "Room_1B_Primera" || ray.nombre == "Room_1C_Primera" || ray.nombre == "Room_1D_Primera" || ray.nombre == "Room_1E_Primera" || ray.nombre == "Room_1F_Primera"){
					Soundpointers.PlayOneShot(openDoor_1A,1.0F);
					
				}else{
				Soundpointers.PlayOneShot(openDoor,1.0F);
				}

				fad.Fade(ray.nombre,true,1.25f,false);
			
			break;

			case "DoorKey":
			// The key is a slot whose sprite name equals the door's name. On a match the slot is
			// emptied, the scene object with that name is destroyed, and the inventory is
			// reordered.
			noKey = true;
			for(int i = 0; i< Slot.slots.Length; i++){
					
						if(Slot.slots[i].sprite.name == ray.nombre){
						Slot.slots[i].sprite = Resources.Load<Sprite>("Sprites/Empty");
						Destroy(GameObject.Find(ray.nombre));
						Soundpointers.PlayOneShot(closed_metallic,1.0F);
						dialog.enabled = true;
						dialog.text = "打开..";
						StartCoroutine(timeDialog());
						noKey = false;
						Slot.ReorderSlot();
						}
						
					} 
			// Reached only when no slot matched; it plays the locked sound and asks for a key.
			if(noKey){
				Soundpointers.PlayOneShot(closed,1.0F);
			 	dialog.enabled = true;
			 	dialog.text = "需要钥匙..";
			 	StartCoroutine(timeDialog());
			}
			
			
			break;

		}
			
		


	

	}

	/// <summary>
	/// WaitForSeconds counts scaled time. While a view keeps timeScale at 0, the message stays on
	/// screen until time runs again.
	/// </summary>
	IEnumerator timeDialog(){
		yield return new WaitForSeconds(2.0f);
			dialog.text = string.Empty;
			dialog.enabled =false;

	
	}
	/// <summary>
	/// Like timeDialog, but waits three seconds and also resets the colour its callers set to
	/// black.
	/// </summary>
	IEnumerator timeDialog2(){
		yield return new WaitForSeconds(3.0f);
		dialog.text = string.Empty;
		dialog.color = Color.white;
		dialog.enabled =false;

	
	}

	

	
}
