/*
 * Fades a defeated enemy and then destroys it. Dissolved swaps in the material mat and captures
 * its colour. Update then lowers that colour's alpha by 0.4 per second, writes it back, and lowers
 * any child particle emission, until alpha falls below -0.3 and the object is destroyed. Objects
 * named SICKNESS, DF, MUTANT or REBECAH fade every child renderer; any other object fades just the
 * first one found.
 */
using UnityEngine;

namespace enemies
{
    public class DissolveEnemie : MonoBehaviour
    {
        private bool dissolve;
        private Renderer rend;
        private Renderer[] rendArray;
        private Color col;
        private ParticleSystem fire;

        public Material mat;

        private void Start()
        {
            rend = GetComponentInChildren<Renderer>();
            rendArray = GetComponentsInChildren<Renderer>();
            fire = GetComponentInChildren<ParticleSystem>();
        }

        private void Update()
        {
            if (dissolve)
            {

                // Starting from an alpha of 1, alpha must fall by 1.3 at 0.4 per second, about
                // 3.25 seconds, before the object is destroyed.
                if (col.a < -0.3f)
                {
                    Destroy(gameObject);
                }
                else
                {
                    col.a -= 0.4f * Time.deltaTime;

                    if (name == "SICKNESS" || name == "DF" || name == "MUTANT" || name == "REBECAH")
                    {
                        for (int a = 0; a < rendArray.Length; a++)
                        {
                            rendArray[a].material.color = col;
                        }
                    }
                    else
                    {
                        rend.material.color = col;
                    }
                    if (fire != null)
                    {
                        fire.emissionRate -= 1f * Time.deltaTime;
                    }
                }
            }
        }
        public void Dissolved()
        {
            if (name == "SICKNESS" || name == "DF" || name == "MUTANT" || name == "REBECAH")
            {
                for (int a = 0; a < rendArray.Length; a++)
                {
                    rendArray[a].material = mat;
                    // col ends up with the colour of the last renderer in the loop, and Update
                    // applies that one colour to all of them.
                    col = rendArray[a].material.color;
                }
            }
            else
            {
                rend.material = mat;
                col = rend.material.color;
            }

            dissolve = true;
        }
    }
}
