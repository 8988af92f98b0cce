using UnityEngine;


public class Action_Button : MonoBehaviour
{
    
    public Animator animJohn1;   
    public Animator animJohn2;
    

    private bool varAction;

    private void Start()
    {
        // Both fields get the same Animator on this object, replacing anything set in the
        // Inspector.
        animJohn1 = GetComponent<Animator>();
        animJohn2 = GetComponent<Animator>();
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
        // Neither bool is reset here.
        animJohn1.SetBool("action", true);
        animJohn2.SetBool("accion", true);
        Debug.Log("Action");

    }

    

}
