/*
 * Moves the object along its negative local x axis at 0.2 units per second while activa is set,
 * then StopMove stops it after two seconds, removes its BoxCollider and writes "1976" into the
 * first blank note Text, unless a note holding that value comes before the first blank, briefly
 * showing a dialog line.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Armario : MonoBehaviour
{
    public bool activa;
    private Text[] notes;
    private Text dialog;



    // Use this for initialization
    void Start()
    {
        // Note slots are the Text children of notesArray in hierarchy order; StopMove fills them
        // front to back.
        notes = GameObject.Find("notesArray").GetComponentsInChildren<Text>();
        dialog = GameObject.Find("Dialogs").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if (activa)
        {
            transform.Translate(-0.2f * Time.deltaTime, 0f, 0f);
            StartCoroutine(StopMove());
        }

    }

    IEnumerator StopMove()
    {
        yield return new WaitForSeconds(2f);
        activa = false;
        Destroy(GetComponent<BoxCollider>());

        for (int i = 0; i < notes.Length; i++)
        {

            if (notes[i].text == "1976")
            {
                break;
            }
            if(notes[i].text == string.Empty)
            {
                notes[i].text = "1976";
                dialog.enabled = true;
                dialog.text = "1976 已记录到笔记";
                StartCoroutine(timeDialog());
                break;
            }
        }
    }

    IEnumerator timeDialog()
    {
        yield return new WaitForSeconds(2f);
        dialog.text = string.Empty;
        dialog.enabled = false;
    }
}
