/*
 * Answers the candle confirmation dialog. QuestionYes plays its clip, has the player's AttackE
 * perform the candle attack, takes one candle from the SlotCandle on this object, and hides the
 * dialog. QuestionNo only plays its clip and hides the dialog. Both re-enable scrolling on the
 * Inventory ScrollRect.
 */
using JohnCowans;
using UnityEngine;
using UnityEngine.UI;

public class QuestionCandle : MonoBehaviour
{
    private AttackE candleE;
    private GameObject candleQuestion;
    private SlotCandle slotCandle;
    private ScrollRect displacem;
    public AudioClip questionNo;
    public AudioClip questionYes;

    // Start is called before the first frame update
    void Start()
    {
        candleE = GameObject.FindGameObjectWithTag("Player").GetComponent<AttackE>();
        candleQuestion = GameObject.FindGameObjectWithTag("CandleQuestion");
        slotCandle = GetComponent<SlotCandle>();
        displacem = GameObject.FindGameObjectWithTag("Inventory").GetComponent<ScrollRect>();
    }

    public void QuestionYes()
    {
        GetComponent<AudioSource>().clip = questionYes;
        GetComponent<AudioSource>().Play();
        candleE.CandleAttack();
        slotCandle.decrement();
        candleQuestion.SetActive(false);
        displacem.enabled = true;
    }

    public void QuestionNo()
    {
        GetComponent<AudioSource>().clip = questionNo;
        GetComponent<AudioSource>().Play();
        candleQuestion.SetActive(false);
        displacem.enabled = true;

    }
}
