/*
 * Keeps the health of a Burnied enemy and runs its death. A trigger tagged Tube calls
 * burniedDamage, which takes 25 health, plays the damage animation and clip, and ignores further
 * hits for one second through receive. A hit that arrives when health is already 0 or less starts
 * the death instead: the chase, colliders and range component are destroyed, the death animation
 * plays, and DissolveEnemie fades the body one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace enemies
{
    public class StatusBurnied : MonoBehaviour
    {
        private Animator anim;
            
        private int currentHealth = 100;

        private static readonly int burnied_Damage = Animator.StringToHash("burnied_damage");
        private static readonly int burnied_Dead = Animator.StringToHash("burnied_dead");

        public AudioClip damageBurnied;

        private InterceptJohnDF interceptJohn;
        private SphereCollider spher;
        private CharacterController character;
        private DissolveEnemie dissolveE;
        private CapsuleCollider capsule;
        private RangeInterceptor range;

        private bool ReceiveDamage;


        private void Start()
        {
            anim = GetComponent<Animator>();
            interceptJohn = GetComponent<InterceptJohnDF>();
            spher = GetComponent<SphereCollider>();
            character = GetComponentInChildren<CharacterController>();
            range = GetComponentInChildren<RangeInterceptor>();
            capsule = GetComponentInChildren<CapsuleCollider>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Tube")
            {
                burniedDamage();
            }
        }

        public void burniedDamage()
        {
            // Health goes 100, 75, 50, 25, 0 over four hits at least a second apart. The fifth hit
            // finds 0 and calls BurniedDead. The death check comes before the cooldown check, so
            // it is not delayed by it.
            if (currentHealth <= 0)
            {
                BurniedDead();
            }
            else if (!ReceiveDamage)
            {
                currentHealth -= 25;
                anim.SetTrigger(burnied_Damage);
                GetComponent<AudioSource>().clip = damageBurnied;
                GetComponent<AudioSource>().Play();
                StartCoroutine(receive());
            }
        }

        IEnumerator receive()
        {
            // While this flag is set, damaging hits are ignored; the coroutine clears it one
            // second later.
            ReceiveDamage = true;
            yield return new WaitForSeconds(1f);
            ReceiveDamage = false;
        }

        void BurniedDead()
        {
            Destroy(interceptJohn);
            Destroy(spher);
            Destroy(character);
            // The coroutine is started before the components below are destroyed. It runs on this
            // MonoBehaviour, which is not among them.
            StartCoroutine(dissolve());
            Destroy(capsule);
            Destroy(range);
            anim.SetTrigger(burnied_Dead);
            GetComponent<AudioSource>().clip = damageBurnied;
            GetComponent<AudioSource>().Play();
        }

        IEnumerator dissolve()
        {
            yield return new WaitForSeconds(1f);
            // The DissolveEnemie lookup happens here rather than in Start, so the component must
            // be on this object when the enemy dies.
            dissolveE = GetComponent<DissolveEnemie>();
            dissolveE.Dissolved();
        }
    }

}
