using UnityEngine;

public class InventoryButton : MonoBehaviour {
	/// <summary>
	/// Whether the map has been found. PointLook sets it and the hospital entrance clears it.
	/// </summary>
	public static bool mapp;
}
