/*
 * Shows a full-screen image of an examined object, hiding the joystick and freezing time while it
 * is open. ActivateView must run before close, because close reuses the joystick it looks up. The
 * first InteriorCar view also puts the car map into the second image. close then passes that map
 * on to ViewObjects and leaves the canvas shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointLook : MonoBehaviour {
	private Image[] images;
	private GameObject MapInteriorCar;
	private bool map;
	private InventoryButton InMap;
	private ViewObjects viewobjects;
	private string nom;

	private GameObject Joystick;



	
	void Start () {

		GetComponent<Canvas>().enabled = false;
		images = GetComponentsInChildren<Image>();
		images[1].enabled=false;
		viewobjects= GameObject.FindGameObjectWithTag("ViewObject").GetComponent<ViewObjects>();


	}
	public void ActivateView(string nombre){
		GetComponent<Canvas>().enabled = true;
		Joystick = GameObject.FindWithTag("Joystick");

		Joystick.SetActive(false);

		switch (nombre){

			case "InteriorCar":
			if(map){
			
			images[0].sprite= Resources.Load<Sprite>("Sprites/"+ nombre);
			}else{
			
				MapInteriorCar = GameObject.Find("mapInterior");
				Destroy(MapInteriorCar);
				images[1].enabled= true;
				images[0].sprite= Resources.Load<Sprite>("Sprites/"+ nombre);
				images[1].sprite = Resources.Load<Sprite>("Sprites/MapInCar");
				map =true;
				InventoryButton.mapp=true;
			}
			break;

			default:
			
			images[0].sprite = Resources.Load<Sprite>("Sprites/"+ nombre);

			break;

			}
			Time.timeScale = 0.0f;
	

		}

	
	public void close(){
			
			
			Time.timeScale = 1.0f;
			
			
			
			// A sprite still in the second image means a second view is waiting. The sprite is
			// cleared and its name is passed to ViewObjects, so the canvas and the joystick stay
			// as they are.
			if(images[1].sprite==null){
				
			GetComponent<Canvas>().enabled = false;
			
			}else{

			nom =images[1].sprite.name;
			images[1].sprite=null;
			images[1].enabled=false;
			viewobjects.ActivateView(nom);
			}
			if(GetComponent<Canvas>().enabled==false){
				Joystick.SetActive(true);
			}

		}

	}
