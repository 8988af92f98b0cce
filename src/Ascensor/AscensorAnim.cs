/*
 * Drives an elevator's Animator from panel buttons, using Floor to track the current level (1, 2
 * or 3) and choosing which animation bool to set from the pair of current and target floors. Each
 * move button hides the control panel, plays the engine clip and then records the new floor, so
 * the switch must run before Floor is overwritten. Two other buttons only show a message in a
 * dialog for 2.3 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Ascensor
{
    public class AscensorAnim : MonoBehaviour
    {
        private Animator anim;
        public GameObject Dialog;
        public Text textodialogo;
        bool bolActive;

        public GameObject panelMando;
        public int Floor;
        public AudioClip engine;
        private AudioSource Elevator;

        // Use this for initialization
        void Start()
        {
                                        
                Elevator = GetComponent<AudioSource>();
                anim = GetComponent<Animator>();
                        // An unset inspector value of 0 is treated as floor 1, so the switches
                        // below see 1, 2 or 3 unless another value is assigned.
                        if (Floor == 0)
                        {
                            Floor = 1;
                        }                        
                        
         }

        // Update is called once per frame
        public void Update()
        {
            Debug.Log(anim.GetCurrentAnimatorStateInfo(0).IsName("Elevator_down_2"));
        }

        public void button_3()//button -3
        {
            textodialogo.text = "..It seems that this floor does not rise..!!";
            StartCoroutine(DialogoPiso());
        }

        public void button_1()//button -1
        {
            textodialogo.text = "它不起作用！！";
            StartCoroutine(DialogoPiso());
        }


        public void button_0()//button normal
        {

            // Example: from Floor 3 this sets "up2" and Floor becomes 1; from Floor 1 no bool is
            // set, yet the panel still hides and the engine clip still plays.
            switch (Floor)
            {
                    case 1:
                    break;

                    case 2:
                        anim.SetBool("up", true);
                    break;

                    case 3:
                        anim.SetBool("up2", true);
                    break;
            }


            panelMando.SetActive(false);
            Elevator.PlayOneShot(engine, 1);
            Floor = 1;
        }

        public void button_b1()//-1
        {

            switch (Floor)
            {
                case 1:
                    anim.SetBool("down", true);
                    break;

                case 2:
                    break;

                case 3:
                    anim.SetBool("up", true);
                    break;
            }


            panelMando.SetActive(false);
            Elevator.PlayOneShot(engine, 1);
            Floor = 2;
        }

        public void button_b2()//-2
        {
            switch (Floor)
            {
                case 1:
                    anim.SetBool("down2", true);
                    break;

                case 2:
                    anim.SetBool("down", true);
                    break;

                case 3:
                    break;
            }

            panelMando.SetActive(false);
             Elevator.PlayOneShot(engine, 1);
             Floor = 3;
        }

       

        IEnumerator DialogoPiso()
        {
            Dialog.SetActive(true);
            yield return new WaitForSeconds(2.3f);
            Dialog.SetActive(false);
        }
    }

}
