using UnityEngine;

/// <summary>
/// The open briefcase lid. tap2 is static, so a briefcase opened before this load stays open.
/// </summary>
public class Tapa02 : MonoBehaviour {
    public static bool tap2;

	void Start () {
        if (tap2)
        {
            GetComponent<MeshRenderer>().enabled = true;
            GetComponent<BoxCollider>().enabled = true;
            Destroy(GameObject.Find("Tapa_01"));
        }
	}
}
