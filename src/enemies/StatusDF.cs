/*
 * Keeps the health of a DF enemy and runs its death. A trigger tagged Tube calls DfDamage, which
 * plays the hit particles, takes 15 health, plays the damage animation and clip, and then ignores
 * damage for one second. A hit that arrives when health is already 0 or less calls DfDead, which
 * destroys the chase component, the range object and the colliders, plays the death animation and
 * clip, and hands the body to DissolveEnemie one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace enemies
{
    public class StatusDF : MonoBehaviour
    {
        private Animator anim;
        private static readonly int sickness_Damage = Animator.StringToHash("DamageDF");
        private static readonly int sickness_Dead = Animator.StringToHash("DeadDF");

        private int currentHealth = 100;
        public AudioClip damageDF;
        public AudioClip dead;
        private AudioSource audioSickness;
        private bool ReceiveDamage;

        private InterceptJohnDF intercept;
        private BoxCollider colB;
        private CapsuleCollider character;
        private DissolveEnemie dissolveE;
        private CapsuleCollider capsule;
        private GameObject rangoEnd;
        private BoxCollider box;
        private RangeInterceptorDF range;

        public ParticleSystem DamagedPartcle;

        private void Start()
        {
            anim = GetComponent<Animator>();
            // GetComponentInChildren checks this object first, so box is the same collider as colB
            // whenever this object has a BoxCollider.
            box = GetComponentInChildren<BoxCollider>();
            intercept = GetComponent<InterceptJohnDF>();
            colB = GetComponent<BoxCollider>();
            // character and capsule are found by the same call, so they refer to the same
            // CapsuleCollider, and DfDead destroys it under both names.
            character = GetComponentInChildren<CapsuleCollider>();
            range = GetComponentInChildren<RangeInterceptorDF>();
            capsule = GetComponentInChildren<CapsuleCollider>();
            audioSickness = GetComponent<AudioSource>();
            // This enemy's own range object, the one holding its RangeInterceptorDF.
            rangoEnd = range.gameObject;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Tube")
            {
                DfDamage();
            }
        }

        public void DfDamage()
        {
            // The particle burst plays on every call, including hits the cooldown ignores.
            DamagedPartcle.Play();
            
                // Health runs 100, 85, 70, 55, 40, 25, 10, -5 over seven hits at least a second
                // apart. The eighth hit finds a value at or below 0 and calls DfDead.
                if (currentHealth <= 0)
                {
                    DfDead();
                }
                else if (!ReceiveDamage)
                {
                    currentHealth -= 15;
                    anim.SetTrigger(sickness_Damage);
                    audioSickness.PlayOneShot(damageDF, 1f);
                    StartCoroutine(receive());
                }
            
        }

        IEnumerator receive()
        {
            ReceiveDamage = true;
            yield return new WaitForSeconds(1f);
            ReceiveDamage = false;
        }

        void DfDead()
        {
            Destroy(intercept);
            // Destroying the range object removes its trigger, so the RangeInterceptorDF on it
            // stops calling the Range methods.
            Destroy(rangoEnd);
            Destroy(colB);
            Destroy(capsule);
            Destroy(range);
            Destroy(box);
            Destroy(character);
                      
            anim.SetTrigger(sickness_Dead); 
            // PlayOneShot lets the death clip play over a damage clip that is still sounding.
            audioSickness.PlayOneShot(dead, 1f);
            
            StartCoroutine(dissolve());
        }

        IEnumerator dissolve()
        {
            yield return new WaitForSeconds(1f);
            // The lookup happens here, one second after the death trigger, so DissolveEnemie must
            // be on this object by then.
            dissolveE = GetComponent<DissolveEnemie>();
            dissolveE.Dissolved();
        }
    }
}
