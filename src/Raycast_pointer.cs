using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The aim: each frame it casts forward and keeps the tag and name of what it hits, which Pointers
/// reads on a tap. The crosshair shows Sprites/<tag> while something usable is aimed at.
/// </summary>
public class Raycast_pointer : MonoBehaviour {
	public string icon;
	public string nombre;
	public RaycastHit hit;
	public Image pointer;
	public float distance;
	public LayerMask objects;
	private static Raycast_pointer live;

	void Start () {
		live = this;
	}

	void Update () {
		if(Physics.Raycast(transform.position, transform.forward, out hit, distance, objects)){
			icon = hit.transform.tag;
			nombre = hit.transform.name;
			pointer.sprite = Resources.Load<Sprite>("Sprites/" + icon);
			pointer.enabled = true;
		}else{
			icon = string.Empty;
			nombre = string.Empty;
			pointer.enabled = false;
		}
	}

	// The aimed object was taken or knocked down.
	public static void Cojido(){
		live.icon = string.Empty;
		live.nombre = string.Empty;
		live.pointer.enabled = false;
	}
}
