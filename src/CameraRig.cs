using UnityEngine;

/// <summary>
/// Places the camera rig for the kind of level Exteriors reports.
/// </summary>
public class CameraRig : MonoBehaviour {
    public Vector3 interiors;
    public Vector3 exteriors;

    public void changeLevel(string level)
    {
        transform.localPosition = level == "INTERIORS" ? interiors : exteriors;
    }
}
