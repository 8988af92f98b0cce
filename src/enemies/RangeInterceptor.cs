/*
 * Passes trigger events from a range collider to the InterceptJohnDF on this object or a parent.
 * Enter, stay and exit each call the matching Range method, and only for colliders tagged Player.
 * StatusBurnied locates and destroys this component when the enemy dies.
 */
using UnityEngine;

namespace enemies
{
    public class RangeInterceptor : MonoBehaviour
    {

        private InterceptJohnDF rango;


        // Start is called before the first frame update
        void Start()
        {
            // GetComponentInParent also checks this object itself, so an InterceptJohnDF on the
            // same object is found first.
            rango = GetComponentInParent<InterceptJohnDF>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player")
            {
                rango.RangeEnter();
            }
        }
        private void OnTriggerStay(Collider other)
        {
            if (other.tag == "Player")
            {
                rango.RangeStay();
            }
        }
        private void OnTriggerExit(Collider other)
        {
            if (other.tag == "Player")
            {
                rango.RangeExit();
            }
        }


    }
}
