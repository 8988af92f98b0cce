/*
 * Hurts the player on contact. A collider tagged Player entering this trigger sends Damage to the
 * Player-tagged object found at Start and plays the attack clip once at full volume.
 */
using UnityEngine;

public class BurniedAttack : MonoBehaviour
{

    private GameObject john;

    public AudioClip attack;
    private AudioSource audi;
    
    // Start is called before the first frame update
    void Start()
    {
        john = GameObject.FindGameObjectWithTag("Player");
        audi = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            john.SendMessage("Damage");
            audi.PlayOneShot(attack, 1f);
        }
    }
}
