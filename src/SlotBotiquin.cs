/*
 * Tracks the first-aid kit count of one inventory slot and opens the health confirmation when the
 * slot is used. Canti seeds the counter increment at Start, and each change writes the counter
 * back to Canti and to the child Text. ActiveHealth shows the kit details and, when kits remain,
 * opens HealthQuestion and locks the inventory scroll until QuestionHealth answers.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotBotiquin : MonoBehaviour
{
    private Text cantidad;
    private Text detalles;
    private Text detalles2;
    public int Canti;
    private Image Selected;
    private int increment;
    private GameObject HealthQuestion;
    public AudioClip questionSound;
    public AudioClip inventorySound;
    private ScrollRect displacem;

    // Start is called before the first frame update
    void Start()
    {
        detalles = GameObject.FindGameObjectWithTag("Detalles").GetComponent<Text>();
        detalles2 = GameObject.FindGameObjectWithTag("Detalles2").GetComponent<Text>();
        cantidad = GetComponentInChildren<Text>();
        Selected = GameObject.FindGameObjectWithTag("Selected").GetComponent<Image>();
        HealthQuestion = GameObject.FindGameObjectWithTag("HealthQuestion");
        cantidad.text = Canti.ToString();
        // Changes to Canti after Start do not reach increment; the counter moves only through the
        // two methods below.
        increment = Canti;
        displacem = GameObject.FindGameObjectWithTag("Inventory").GetComponent<ScrollRect>();
    }

    public void ActiveHealth()
    {
        detalles.text = "急救包";
        detalles2.text = "积攒尽可能多的急救包以维持生命。";
        Selected.transform.position = transform.position;

        // The test is != 0, not > 0. With zero kits, using the slot just plays the inventory sound
        // and leaves the dialog closed.
        if (increment != 0)
        {
            HealthQuestion.SetActive(true);
            GetComponent<AudioSource>().clip = questionSound;
            GetComponent<AudioSource>().Play();
            displacem.enabled = false;
                               
        }
        else
        {
            GetComponent<AudioSource>().clip = inventorySound;
            GetComponent<AudioSource>().Play();
        }
    }

    public void IncrementHealth() //Suma 1 el botiquin
    {
        increment++;
        cantidad.text = increment.ToString();
        Canti = increment;
               
    }

    /// <summary>
    /// In the shown flow this runs from QuestionHealth after ActiveHealth found a nonzero count,
    /// for example taking 1 down to 0, so the next use just plays the inventory sound.
    /// </summary>
    public void DecrementHealth() //Resta 1 a los botiquines
    {
        increment--;
        cantidad.text = increment.ToString();
        Canti = increment;        
    }
}
