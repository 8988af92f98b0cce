/*
 * After a short delay, grows a child image by 4 units per frame, then fades into MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndDemo : MonoBehaviour {

    private float alpha;
    private int size;
    private float velFade = 8f;
    private Image texto;
    private FadeManager fad;

    // Use this for initialization
    void Start()
    {
        texto = GetComponentInChildren<Image>();
        alpha = 0f;
        fad = GameObject.Find("EndOfdemo").GetComponent<FadeManager>();
    }
    void Update()
    {
        if (alpha < 1.03)
        {
            alpha += velFade * Time.deltaTime;
        }

        if (alpha >= 1.03 && size < 1600)
        {
            texto.rectTransform.sizeDelta = new Vector2(size, size);
            size += 4;
        }
        // size steps through 0, 4, … 1596, 1600, so it hits 1600 exactly; setting it to 1700 keeps
        // Fade from being called again.
        if(size == 1600)
        {
            fad.Fade("MainMenu", true, 3f, true);
            size = 1700;
        }
    }
}
