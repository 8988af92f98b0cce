/*
 * Each call scans every StatusBurnied and StatusDF component in the scene and calls its damage
 * method when that object is within candleRange of this one. Nothing is kept between calls, so
 * each call hits again.
 */
using enemies;
using UnityEngine;

namespace JohnCowans
{
    public class AttackE : MonoBehaviour
    {
        public float candleRange = 3;

        /// <summary>
        /// Every enemy within candleRange of the player takes one hit.
        /// </summary>
        public void CandleAttack()
        {
            foreach (StatusBurnied burnied in FindObjectsOfType<StatusBurnied>())
            {
                // Distance is measured between transform positions, and the test is <=, so a
                // target exactly candleRange away is still hit; an object carrying both components
                // is hit once by each loop.
                if (Vector3.Distance(transform.position, burnied.transform.position) <= candleRange)
                {
                    burnied.burniedDamage();
                }
            }
            foreach (StatusDF df in FindObjectsOfType<StatusDF>())
            {
                if (Vector3.Distance(transform.position, df.transform.position) <= candleRange)
                {
                    df.DfDamage();
                }
            }
        }
    }
}
