using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Candle slot, as SlotBotiquin is for medkits.
/// </summary>
public class SlotCandle : MonoBehaviour
{
    private Text cantidad;
    public int Canti;

    void Start()
    {
        cantidad = GetComponentInChildren<Text>();
        cantidad.text = Canti.ToString();
    }

    public void decrement()
    {
        Canti--;
        cantidad.text = Canti.ToString();
    }
}
