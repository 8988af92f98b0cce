using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The item view: shows a picked-up item in the info panel and stores its sprite in the first
/// empty inventory slot.
/// </summary>
public class ViewObjects : MonoBehaviour {
	private Text infoName;
	private Image infoImage;
	private SlotStandard Slot;

	void Start () {
		infoName = GameObject.Find("InfoName").GetComponent<Text>();
		infoImage = GameObject.Find("InfoImage").GetComponent<Image>();
		Slot = GameObject.Find("StandarSlot").GetComponent<SlotStandard>();
	}

	public void ActivateView(string nom){
		infoName.text = nom;
		infoImage.sprite = Resources.Load<Sprite>("Sprites/" + nom);
		for(int i = 0; i< Slot.slots.Length; i++){
			if(Slot.slots[i].sprite.name == "Empty"){
				Slot.slots[i].sprite = infoImage.sprite;
				break;
			}
		}
		ActivateView();
	}

	// Key.cs fills the info panel itself and only asks for the view.
	public void ActivateView(){
		GetComponent<Canvas>().enabled = true;
	}
}
