using UnityEngine;

namespace JohnCowans
{
    /// <summary>
    /// The player's state. Enemies and fire send Damage; QuestionHealth sends HealthUp after the
    /// bar is refilled.
    /// </summary>
    public class StatusJohn : MonoBehaviour
    {
        public bool Jdead;
        public int damage = 10;
        private Animator anim;

        void Start()
        {
            anim = GetComponentInChildren<Animator>();
        }

        public void Damage()
        {
            if (Jdead)
            {
                return;
            }
            BarraVida.Damaged(damage);
            anim.SetBool("injured", true);
            if (BarraVida.Health <= 0)
            {
                Jdead = true;
                BarraVida.HealthEnd();
                anim.SetTrigger("dead");
                fades.Initiate.Fade("DeadScene", Color.black, 0.6f);
            }
        }

        public void HealthUp()
        {
            anim.SetBool("injured", false);
        }
    }
}
