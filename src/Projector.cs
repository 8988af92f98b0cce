using UnityEngine;

/// <summary>
/// The projector on the table; slides is the projected picture, which runs diapositivas.
/// </summary>
public class Projector : MonoBehaviour {
    public GameObject slides;

    public void ProjectorOnOff()
    {
        slides.SetActive(!slides.activeSelf);
    }
}
