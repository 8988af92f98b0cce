/*
 * Shows the death message after a delay, then grows its font by one point per frame up to 599.
 */
using UnityEngine;
using UnityEngine.UI;

namespace fades {
public class DeadScene : MonoBehaviour {

    private float alpha;
    private int size;
    private float velFade = 0.7f;
    private Text texto;

	void Start () {
        texto = GetComponentInChildren<Text>();
	}
    void Update()
    {
        // alpha only times the delay: at 0.7 per second it passes 1.03 after about 1.5 seconds.
        if (alpha < 1.03)
        {
            alpha += velFade * Time.deltaTime;
        }

        if (alpha >= 1.03 && size < 600)
        {
            texto.text = "J o h n  i s  d e a d...";
            texto.fontSize = size;
            size++;
        }
    }
}
}
