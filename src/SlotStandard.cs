using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The inventory slots. An empty slot shows the Sprites/Empty sprite.
/// </summary>
public class SlotStandard : MonoBehaviour {
	public Image[] slots;

	/// <summary>
	/// Moves the filled slots forward, in their order, and the empty ones after them.
	/// </summary>
	public void ReorderSlot(){
		int filled = 0;
		for(int i = 0; i< slots.Length; i++){
			if(slots[i].sprite.name != "Empty"){
				Sprite item = slots[i].sprite;
				slots[i].sprite = slots[filled].sprite;
				slots[filled].sprite = item;
				filled++;
			}
		}
	}
}
