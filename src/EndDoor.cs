/*
 * Exposes its BoxCollider statically, enabled to match NoDestroy.endDoor at start.
 */
using UnityEngine;

public class EndDoor : MonoBehaviour {

    public static BoxCollider end;

	void Start () {
        end = GetComponent<BoxCollider>();
        end.enabled = NoDestroy.endDoor;
	}
	
}
