/*
 * Holds the player's health as static state shared across the scene, shown by a Scrollbar sized
 * Health out of 100 and by a Text with the number. Start caches both UI parts, so the static
 * methods need Start to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JohnCowans
{
    public class BarraVida : MonoBehaviour
    {
        public static int Health = 100;
        public static Scrollbar HealthBar;
        public static string healthPercent;
        public static Text statusHealthpercent;

        void Start()
        {
            HealthBar = GetComponent<Scrollbar>();
            statusHealthpercent = GameObject.FindGameObjectWithTag("statusHealthpercent").GetComponent<Text>();
            HealthBar.size = Health / 100f;
            statusHealthpercent.text = Health.ToString();
        }

        /// <summary>
        /// Example: Health 100 and Damaged(30) give 70 and a bar size of 0.7. No lower bound is
        /// applied to Health here.
        /// </summary>
        public static void Damaged(int h)
        {
            Health -= h;
            HealthBar.size = Health / 100f;
            healthPercent = Health.ToString();
            statusHealthpercent.text = Health.ToString();
        }

        /// <summary>
        /// The bar is emptied, but Health and its text keep their current value.
        /// </summary>
        public static void HealthEnd()
        {
            HealthBar.size = 0;
            healthPercent = Health.ToString();
            statusHealthpercent.text = Health.ToString();
        }

        public static void HealthUp()
        {
            Health = 100;
            HealthBar.size = Health / 100f;
            healthPercent = Health.ToString();
            statusHealthpercent.text = Health.ToString();
        }
    }
}
