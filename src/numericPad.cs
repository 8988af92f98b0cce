/*
 * Handles a four-digit keypad for morgue doors: digit buttons set num and imprimir writes it into
 * the first empty of four Text slots, delete blanks the last filled one, and ok compares the slots
 * with the code for the door named by wathMorgue. A match starts OpenDoor and destroys that door
 * object; a mismatch clears all four slots. Each accepted press, deletion and check plays the
 * beep.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NumericPad : MonoBehaviour
{

    private Text n1, n2, n3, n4, open;
    private string num;
    private AudioSource numSound;
    public AudioClip beep;
    public AudioClip openSound;
    private Canvas CanvasJohn;
    private GameObject VirtualJoy;
    /// <summary>
    /// Must equal one of the three door names handled in ok, which is also the name of the object
    /// destroyed on success.
    /// </summary>
    public string wathMorgue;

    void Start()
    {
        // The slots and the status line are the first five Text children in hierarchy order;
        // reordering the children changes which Text is which.
        n1 = GetComponentsInChildren<Text>()[0];
        n2 = GetComponentsInChildren<Text>()[1];
        n3 = GetComponentsInChildren<Text>()[2];
        n4 = GetComponentsInChildren<Text>()[3];
        open = GetComponentsInChildren<Text>()[4];
        numSound = GetComponent<AudioSource>();
        CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
        VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
    }

    /// <summary>
    /// Fills slots left to right; once all four hold a digit, further presses change nothing and
    /// make no sound.
    /// </summary>
    void imprimir()
    {
        if (n1.text == string.Empty)
        {
            n1.text = num;
            numSound.PlayOneShot(beep, 1f);
        }
        else
            if (n2.text == string.Empty)
        {
            n2.text = num;
            numSound.PlayOneShot(beep, 1f);
        }
        else
            if (n3.text == string.Empty)
        {
            n3.text = num;
            numSound.PlayOneShot(beep, 1f);
        }
        else
            if (n4.text == string.Empty)
        {
            n4.text = num;
            numSound.PlayOneShot(beep, 1f);
        }
    }
    public void button1()
    {
        num = "1";
        imprimir();
    }
    public void button2()
    {
        num = "2";
        imprimir();
    }
    public void button3()
    {
        num = "3";
        imprimir();
    }
    public void button4()
    {
        num = "4";
        imprimir();
    }
    public void button5()
    {
        num = "5";
        imprimir();
    }
    public void button6()
    {
        num = "6";
        imprimir();
    }
    public void button7()
    {
        num = "7";
        imprimir();
    }
    public void button8()
    {
        num = "8";
        imprimir();
    }
    public void button9()
    {
        num = "9";
        imprimir();
    }
    public void button0()
    {
        num = "0";
        imprimir();
    }
    /// <summary>
    /// Clears from the right, so deleting after 7, 2, 9 leaves only 7, 2; with every slot empty
    /// nothing happens.
    /// </summary>
    public void delete()
    {
        num = string.Empty;
        if (n4.text != string.Empty)
        {
            n4.text = num;
            numSound.PlayOneShot(beep, 1f);
        }
        else
            if (n3.text != string.Empty)
            {
                n3.text = num;
                numSound.PlayOneShot(beep, 1f);
            }
            else
                if (n2.text != string.Empty)
                {
                    n2.text = num;
                    numSound.PlayOneShot(beep, 1f);
                }
                else
                    if (n1.text != string.Empty)
                    {
                        n1.text = num;
                        numSound.PlayOneShot(beep, 1f);
                    }
    }

    public void ok()
    {
        // Example: with wathMorgue set to "Morgue_02_CLOSED" and presses 7, 2, 9, 6, all four
        // comparisons hold and the door opens; a wathMorgue value matching no case makes ok do
        // nothing.
        switch (wathMorgue)
        {
            case "Morgue_01_CLOSED":
                if (n1.text == "2" && n2.text == "4" && n3.text == "7" && n4.text == "6")
                {
                    numSound.PlayOneShot(beep, 1f);
                    StartCoroutine(OpenDoor());
                    Destroy(GameObject.Find("Morgue_01_CLOSED"));
                }
                else
                {
                    numSound.PlayOneShot(beep, 1f);
                    n1.text = string.Empty;
                    n2.text = string.Empty;
                    n3.text = string.Empty;
                    n4.text = string.Empty;
                }
                break;
            case "Morgue_03_CLOSED":
                if (n1.text == "1" && n2.text == "9" && n3.text == "7" && n4.text == "6")
                {
                    numSound.PlayOneShot(beep, 1f);
                    StartCoroutine(OpenDoor());
                    Destroy(GameObject.Find("Morgue_03_CLOSED"));
                }
                else
                {
                    numSound.PlayOneShot(beep, 1f);
                    n1.text = string.Empty;
                    n2.text = string.Empty;
                    n3.text = string.Empty;
                    n4.text = string.Empty;
                }
                break;
            case "Morgue_02_CLOSED":
                if (n1.text == "7" && n2.text == "2" && n3.text == "9" && n4.text == "6")
                {
                    numSound.PlayOneShot(beep, 1f);
                    StartCoroutine(OpenDoor());
                    Destroy(GameObject.Find("Morgue_02_CLOSED"));
                }
                else
                {
                    numSound.PlayOneShot(beep, 1f);
                    n1.text = string.Empty;
                    n2.text = string.Empty;
                    n3.text = string.Empty;
                    n4.text = string.Empty;
                }
                break;
        }
        
    }

    /// <summary>
    /// Hides the canvas named NumericPad_02 whatever door wathMorgue names.
    /// </summary>
    public void exit()
    {
        Time.timeScale = 1f;
        CanvasJohn.enabled = true;
        VirtualJoy.SetActive(true);
        GameObject.Find("NumericPad_02").GetComponent<Canvas>().enabled = false;
    }

    IEnumerator OpenDoor()
    {
        // WaitForSeconds counts scaled time, so the time scale is restored first; with a scale of
        // 0 the waits below would never end.
        Time.timeScale = 1f; 
        yield return new WaitForSeconds(0.3f);

        numSound.PlayOneShot(openSound, 1f);
        open.text = "打开..";

        // After the two-second message the pad resets its slots and status text and hands control
        // back to the player view.
        yield return new WaitForSeconds(2f);
        CanvasJohn.enabled = true;
        VirtualJoy.SetActive(true);
        n1.text = string.Empty;
        n2.text = string.Empty;
        n3.text = string.Empty;
        n4.text = string.Empty;
        GameObject.Find("NumericPad_02").GetComponent<Canvas>().enabled = false;
        open.text = string.Empty;

    }
}
