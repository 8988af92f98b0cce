/*
 * When a Player-tagged collider enters the trigger, sends Damage to the Player-tagged object found
 * at start.
 */
using UnityEngine;

public class FireDamage : MonoBehaviour {

    private GameObject john;

    void Start()
    {
        john = GameObject.FindGameObjectWithTag("Player");
    }

	void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            john.SendMessage("Damage");
        }
    }
}
