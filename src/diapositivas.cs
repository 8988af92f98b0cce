/*
 * Shows sprites Sprites/1 through Sprites/16 from Resources, two seconds each, and each step
 * chains the next until foto reaches 17, leaving the last one shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class diapositivas : MonoBehaviour
{
    private Image dip;
    private int foto = 1;
    // Use this for initialization
    void Start()
    {
        dip = GetComponent<Image>();
        StartCoroutine(diapos());
    }
    IEnumerator diapos()
    {
        dip.sprite = Resources.Load<Sprite>("Sprites/" + foto);
        yield return new WaitForSeconds(2f);
        foto++;
        if (foto != 17)
        {
            StartCoroutine(diapos());
        }

    }
}
