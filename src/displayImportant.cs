/*
 * activeImportant shows the importantLag canvas, disables the movement joystick and sets timeScale
 * to 0; resumeImportant undoes both and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class displayImportant : MonoBehaviour {
    private Canvas important;
    private EasyJoystick joy;

	// Use this for initialization
	void Start () {
        important = GameObject.Find("importantLag").GetComponent<Canvas>();
	}
	
    public void activeImportant()
    {
        important.enabled = true;
        joy = GameObject.Find("Move_Turn_Joystick").GetComponent<EasyJoystick>();
        joy.enable = false;
        Time.timeScale = 0;
    }

    public void resumeImportant()
    {
        Time.timeScale = 1;
        // joy is set only in activeImportant, so that method must run first.
        joy.enable = true;
        Destroy(this.gameObject);
    }

}
