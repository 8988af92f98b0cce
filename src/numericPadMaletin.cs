/*
 * Implements a four-wheel combination lock for a briefcase: num1 to num4 pick a wheel by Image
 * name, NumNext steps that wheel's sprite through num1 to num5 and back, then checks the whole
 * combination. On a match the briefcase collider and first lid are removed, Tapa02.tap2 is set,
 * the second lid is shown and given its collider, and OpenMaletin returns control to the player
 * after two seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NumericPadMaletin : MonoBehaviour {

    private AudioSource numSound;
    public AudioClip click;
    public AudioClip openSound;
    private Canvas CanvasJohn;
    private GameObject VirtualJoy;
    /// <summary>
    /// Each Image's name must be one of num1 to num4 for the selection buttons to reach it, and its
    /// sprite name must be one of num1 to num5 for stepping to work.
    /// </summary>
    public Image[] nums = new Image[4];
    private string id;
    private GameObject tapa;

	void Start () {
        CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
        VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
        numSound = GetComponent<AudioSource>();
        tapa = GameObject.Find("Tapa_02");
	}

    /// <summary>
    /// Example: after num3 is pressed, the Image named num3 showing sprite num5 is given
    /// Sprites/num1; an unmatched id steps nothing but still clicks and checks the code.
    /// </summary>
    public void NumNext()
    {
        for (int i = 0; i < 4; i++)
        {
            if (id == nums[i].name)
            {
                if (nums[i].sprite.name == "num1")
                {
                    nums[i].sprite = Resources.Load<Sprite>("Sprites/num2");
                }
                else if (nums[i].sprite.name == "num2")
                {
                    nums[i].sprite = Resources.Load<Sprite>("Sprites/num3");
                }
                else if (nums[i].sprite.name == "num3")
                {
                    nums[i].sprite = Resources.Load<Sprite>("Sprites/num4");
                }
                else if (nums[i].sprite.name == "num4")
                {
                    nums[i].sprite = Resources.Load<Sprite>("Sprites/num5");
                }
                else if (nums[i].sprite.name == "num5")
                {
                    nums[i].sprite = Resources.Load<Sprite>("Sprites/num1");
                }
            }
        }
        numSound.PlayOneShot(click, 1f);

        if (nums[0].sprite.name == "num2" && nums[1].sprite.name == "num5" && nums[2].sprite.name == "num1" && nums[3].sprite.name == "num3")
        {
            GetComponentInChildren<Text>().text = "打开..";
            numSound.PlayOneShot(openSound, 1f);
            Destroy(GameObject.Find("Maletin").GetComponent<BoxCollider>());
            Tapa02.tap2 = true;
            Destroy(GameObject.Find("Tapa_01"));
            tapa.GetComponent<MeshRenderer>().enabled = true;
            tapa.GetComponent<BoxCollider>().enabled = true;
            StartCoroutine(OpenMaletin());
        }
    }

    IEnumerator OpenMaletin()
    {
        // Time scale is set before waiting because WaitForSeconds uses scaled time.
        Time.timeScale = 1f;
        yield return new WaitForSeconds(2f);
        GetComponentInChildren<Text>().text = string.Empty;
        CanvasJohn.enabled = true;
        VirtualJoy.SetActive(true);
        GameObject.Find("numPadMaletin").GetComponent<Canvas>().enabled = false;


    }

    public void num1()
    {
        id = "num1";
    }
    public void num2()
    {
        id = "num2";
    }
    public void num3()
    {
        id = "num3";
    }
    public void num4()
    {
        id = "num4";
    }
    public void exit()
    {
        Time.timeScale = 1f;
        CanvasJohn.enabled = true;
        VirtualJoy.SetActive(true);
        GameObject.Find("numPadMaletin").GetComponent<Canvas>().enabled = false;
    }
}
