/*
 * Answers the first-aid dialog that SlotBotiquin.ActiveHealth opens. QuestionYes plays its clip,
 * takes one kit from the SlotBotiquin on this object, hides the dialog, resets the static health
 * to 100 through BarraVida.HealthUp, and sends HealthUp to the Player object. QuestionNo only
 * hides the dialog. Both re-enable the inventory ScrollRect that ActiveHealth disabled.
 */
using JohnCowans;
using UnityEngine;
using UnityEngine.UI;

public class QuestionHealth : MonoBehaviour
{
    private GameObject HealthQuestion;
    private SlotBotiquin slotBotiquin;
    private GameObject HealthBar;
    public AudioClip questionNo;
    public AudioClip questionYes;
    private GameObject john;
    private ScrollRect displacem;

    // Start is called before the first frame update
    void Start()
    {
        HealthBar = GameObject.FindGameObjectWithTag("HealthBar");
        HealthQuestion = GameObject.FindGameObjectWithTag("HealthQuestion");
        slotBotiquin = GetComponent<SlotBotiquin>();
        john = GameObject.FindGameObjectWithTag("Player");
        displacem = GameObject.FindGameObjectWithTag("Inventory").GetComponent<ScrollRect>();

    }

    public void QuestionYes()
    {
        GetComponent<AudioSource>().clip = questionYes;
        GetComponent<AudioSource>().Play();
        slotBotiquin.DecrementHealth();
        HealthQuestion.SetActive(false);
        BarraVida.HealthUp();
        john.SendMessage("HealthUp");
        displacem.enabled = true;

    }

    public void QuestionNo()
    {
        GetComponent<AudioSource>().clip = questionNo;
        GetComponent<AudioSource>().Play();
        HealthQuestion.SetActive(false);
        displacem.enabled = true;

    }
}
