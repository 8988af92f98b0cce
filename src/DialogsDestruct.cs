/*
 * Shows a fixed hint in the shared Dialogs text one second after start, then clears and hides it
 * five seconds later and destroys its own object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DialogsDestruct : MonoBehaviour
{
    private Text dialog;
    // Use this for initialization
    void Start()
    {
        dialog = GameObject.Find("Dialogs").GetComponentInChildren<Text>();
        StartCoroutine(temp());
    }
    IEnumerator temp()
    {
        yield return new WaitForSeconds(1f);
        dialog.enabled = true;
        dialog.text = "为了获得更好的视觉效果，建议启用菜单中提供的噪点特效（Noise Effect）。";
        yield return new WaitForSeconds(5f);
        dialog.text = string.Empty;
        dialog.enabled = false;
        Destroy(gameObject);
    }
}
