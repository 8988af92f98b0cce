/*
 * Makes an enemy chase and attack the player. Each frame it casts a short ray forward and sets the
 * attack triggers when the ray hits the player while StatusJohn.Jdead is false, and it turns the
 * enemy to face the player on the horizontal plane. The Range methods are called by a
 * RangeInterceptor or RangeInterceptorDF trigger: entering plays the voice clip and vibrates the
 * device, staying sends the NavMeshAgent after the player with the walk flag set, and leaving
 * stops the agent.
 */
using UnityEngine;
using UnityEngine.AI;
using JohnCowans;

namespace enemies
{
    public class InterceptJohnDF : MonoBehaviour
    {
        private NavMeshAgent enemy;
        private GameObject john;

        private Animator Anim;
        private static readonly int enemy_Attack = Animator.StringToHash("attack");
        private static readonly int enemy_Walk = Animator.StringToHash("walk");
        private static readonly int enemy_Attack2 = Animator.StringToHash("attack2");
        private static readonly int end_Attack = Animator.StringToHash("endAttack");

        private RaycastHit hit;
        private Vector3 point;

        /// <summary>
        /// The player has to be within 0.65 units straight ahead of this transform's position for
        /// the attack triggers to be set.
        /// </summary>
        private float rayDistance = 0.65f;

        public AudioClip voice;

        public AudioClip exitRange;
        private AudioSource audioIntercept;
        private StatusJohn statusJohn;
        
        void Start()
        {
            enemy = GetComponent<NavMeshAgent>();
            john = GameObject.FindGameObjectWithTag("Player");
            Anim = GetComponent<Animator>();
            statusJohn = john.GetComponent<StatusJohn>();

            audioIntercept = GetComponent<AudioSource>();
        }

        void Update()
        {
            Vector3 dir = transform.TransformDirection(Vector3.forward);
            Debug.DrawRay(transform.position, dir * rayDistance, Color.red);

            if (Physics.Raycast(transform.position, dir, out hit, rayDistance))
            {
                if (hit.transform.gameObject.tag == "Player" && !statusJohn.Jdead)
                {
                    // The three triggers are set together and set again on every frame that the
                    // ray keeps hitting the player.
                    Anim.SetTrigger(enemy_Attack);
                    Anim.SetTrigger(enemy_Attack2);
                    Anim.SetTrigger(end_Attack);
                }
            }
            else
            {
                Anim.SetBool(enemy_Attack, false);
            }

            if (john != null)
            {
                point = john.transform.position;
                // Using the enemy's own height for the target makes LookAt turn it only around the
                // vertical axis, so it stays upright.
                point.y = transform.position.y;
                transform.LookAt(point);
            }
        }

        public void RangeEnter()
        {
            audioIntercept.PlayOneShot(voice, 1f);
            Handheld.Vibrate();
        }
        public void RangeStay()
        {
            if (!statusJohn.Jdead)
            {
                // This is called on every physics step while the player stays in range, so the
                // destination keeps following the player's movement.
                enemy.SetDestination(john.transform.position);
                Anim.SetBool(enemy_Walk, true);
            }
            else
            {
                Anim.SetBool(enemy_Walk, false);
            }
        }
        public void RangeExit()
        {
            // nextPosition is where the agent already is, so making it the destination halts the
            // chase in place.
            enemy.SetDestination(enemy.nextPosition);
            Anim.SetBool(enemy_Walk, false);
        }
    }
}
