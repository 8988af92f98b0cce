/*
 * Switches the player's weapon among three modes named in nomArm: steel pipe, none, or axe. Start
 * finds the two John models, the attack button, the shared selection marker and detail texts, and
 * both weapon objects by tag, then restores the mode stored in nomArm, treating an empty value as
 * the steel pipe. Change flips between pipe and none on each call, and Axe selects the axe. Each
 * mode shows one John model, sets whether the attack button can be pressed, and points Anim at the
 * Animator of the visible model.
 */
using UnityEngine;
using UnityEngine.UI;


public class Change_John : MonoBehaviour
{
    private GameObject John1;
    private GameObject John2;
    [HideInInspector]
    public bool OnOff;
    private bool Active = true;
    private Button buttonDisable;
    private Text Equip;
    private Text detalles;
    private Text detalles2;
    private Image Selected;
    public Animator Anim;
    public AudioClip inventarioSound;
    private GameObject FireAxe;
    private GameObject SteelPipe;
    [HideInInspector]
    public string nomArm;
    // Start is called before the first frame update
    void Start()
    {        
        John1 = GameObject.FindGameObjectWithTag("John1");
        John2 = GameObject.FindGameObjectWithTag("John2");
        // Tag lookups find only active objects, so this needs John1 active at Start; the branches
        // below later reassign Anim after activating the model they look up.
        Anim = GameObject.FindGameObjectWithTag("John1").GetComponent<Animator>();
        buttonDisable = GameObject.FindGameObjectWithTag("botonAttack").GetComponent<Button>();
        Selected = GameObject.FindGameObjectWithTag("Selected").GetComponent<Image>();
        detalles = GameObject.FindGameObjectWithTag("Detalles").GetComponent<Text>();
        detalles2 = GameObject.FindGameObjectWithTag("Detalles2").GetComponent<Text>();
        Equip = GetComponentInChildren<Text>();
        detalles.text = "钢管";
        detalles2.text = "装备这种武器，使用起来轻便。";
        Selected.transform.position = transform.position;
        Equip.text = "Equip";
        // Both weapons are looked up before FireAxe is hidden, since a deactivated object could no
        // longer be found by tag.
        FireAxe = GameObject.FindGameObjectWithTag("FireAxe");
        SteelPipe = GameObject.FindGameObjectWithTag("SteelPipe");
        
        FireAxe.SetActive(false);
        


        // The comparisons are case-sensitive; a value matching none of the three branches, such as
        // "steelpipe", changes nothing beyond hiding FireAxe above.
        if (nomArm == "Steelpipe"|| nomArm == string.Empty)
        {
            nomArm = "Steelpipe";
            John1.SetActive(true);
            John2.SetActive(false);
            OnOff = true;
            SteelPipe.SetActive(true);
            Equip.text = "已 装 备";
            Active = true;
            buttonDisable.interactable = true;
            Anim = GameObject.FindGameObjectWithTag("John1").GetComponent<Animator>();
            FireAxe.SetActive(false);
        }

        else if (nomArm == "Empty")            
        {
            nomArm = "Empty";
            John1.SetActive(false);
            John2.SetActive(true);
            OnOff = false;
            Equip.text = "未 装 备";
            Active = false;
            buttonDisable.interactable = false;
            Anim = GameObject.FindGameObjectWithTag("John2").GetComponent<Animator>();
            FireAxe.SetActive(false);

        }

        else if (nomArm == "Axe")
        {
            Axe();

        }




    }

    public void Change()
    {
        // On every call, whatever the mode, the inventory sound plays and the selection marker and
        // detail texts move to this slot.
        GetComponent<AudioSource>().clip = inventarioSound;
        GetComponent<AudioSource>().Play();
        detalles.text = "钢管";
        detalles2.text = "装备这种武器，使用起来轻便。";
        Selected.transform.position = transform.position;

        // OnOff is true only in the steel pipe mode. Axe sets it false, so from the axe mode
        // Change takes the else branch: "Axe" becomes "Steelpipe", and FireAxe is hidden.
        if (OnOff == true)
        {
            nomArm = "Empty";
            John1.SetActive(false);
            John2.SetActive(true);
            OnOff = false;
            Equip.text = "未 装 备";
            Active = false;
            buttonDisable.interactable = false;
            // John2 was activated just above, so the tag lookup can find it.
            Anim = GameObject.FindGameObjectWithTag("John2").GetComponent<Animator>();
            FireAxe.SetActive(false);

        }
        else
        {
            nomArm = "Steelpipe";
            John1.SetActive(true);
            John2.SetActive(false);
            OnOff = true;
            SteelPipe.SetActive(true);
            Equip.text = "已 装 备";
            Active = true;
            buttonDisable.interactable = true;
            Anim = GameObject.FindGameObjectWithTag("John1").GetComponent<Animator>();
            FireAxe.SetActive(false);
        }
    }


    /// <summary>
    /// Shows John1 holding FireAxe with SteelPipe hidden and enables the attack button, but leaves
    /// OnOff false and sets the same Equip label as the Empty mode.
    /// </summary>
    public void Axe()
    {
        
        nomArm = "Axe";
        John1.SetActive(true);
        John2.SetActive(false);
        FireAxe.SetActive(true);
        SteelPipe.SetActive(false);
        buttonDisable.interactable = true;
        Anim = GameObject.FindGameObjectWithTag("John1").GetComponent<Animator>();
        Active = true;
        Equip.text = "未 装 备";
        OnOff = false;
        
    }
}
