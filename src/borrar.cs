/*
 * Writes a float as text into its child Text; the object survives scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class borrar : MonoBehaviour {
    private Text texto;

    void Awake()
    {
        texto = GetComponentInChildren<Text>();
        DontDestroyOnLoad(this);
    }
    public void alphata(float alpha)
    {
        texto.text = alpha.ToString();
    }
}
