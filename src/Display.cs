/*
 * On start, clears and hides the Dialogs text, waits four seconds, then has displayImportant show
 * its canvas and pause the game, and destroys itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Display : MonoBehaviour {
    private Text dialog;
    private displayImportant important;
	// Use this for initialization
	void Start () {
        dialog = GameObject.Find("Dialogs").GetComponent<Text>();
        dialog.text = string.Empty;
        dialog.enabled = false;
        important = GameObject.Find("importantLag").GetComponent<displayImportant>();
        StartCoroutine(InfoDisplay());
	}

    IEnumerator InfoDisplay()
    {
        yield return new WaitForSeconds(4f);
        important.activeImportant();
        Destroy(gameObject);
    }
}
