/*
 * Shows the configured message in red when the player leaves this trigger, then after time seconds
 * clears it and restores white. Each exit starts a new coroutine, so an earlier timer can clear a
 * message shown by a later exit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DialogsTime : MonoBehaviour
{
    public string dialogo;
    private Text dialog;
    public float time;

    // Use this for initialization
    void Start()
    {
        dialog = GameObject.Find("Dialogs").GetComponentInChildren<Text>();
    }
    void OnTriggerExit(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            dialog.text = dialogo;
            dialog.color = Color.red;
            dialog.enabled = true;
            StartCoroutine(temp());
        }

    }
    IEnumerator temp()
    {
        yield return new WaitForSeconds(time);
        dialog.text = string.Empty;
        dialog.color = Color.white;
        dialog.enabled = false;
    }
}
