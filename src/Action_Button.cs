/*
 * Drives two Animators from a public Action call. Start fills any Animator field left unassigned,
 * and Action sets varAction and a bool parameter on each Animator, then logs the call.
 */
using UnityEngine;


public class Action_Button : MonoBehaviour
{
    
    public Animator animJohn1;   
    public Animator animJohn2;
    

    private bool varAction;

    private void Start()
    {
        // A field left empty in the Inspector gets the Animator on this object.
        if (animJohn1 == null) animJohn1 = GetComponent<Animator>();
        if (animJohn2 == null) animJohn2 = GetComponent<Animator>();
        varAction = false;
    }

    private void Update()
    {
        if (varAction == true)
        {
            
        }
        
    }

    public void Action()
    {
        varAction = true;
        animJohn1.SetBool("action", true);
        // Each Animator gets its own parameter name here, so each controller must define the name
        // used for it.
        animJohn2.SetBool("accion", true);
        Debug.Log("Action");

    }

    

}
