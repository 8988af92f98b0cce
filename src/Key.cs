using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Pickup shown in the info panel and stored in the first empty inventory slot when the "ManoJohn"
/// collider touches it.
/// </summary>
public class Key : MonoBehaviour
{
    private Text UIname;
    private Image UIimage;
    private GameObject[] SlotStandar;
    
    private void Start()
    {
        UIimage = GameObject.Find("InfoImage").GetComponent<Image>();
        UIname = GameObject.Find("InfoName").GetComponent<Text>();
        SlotStandar = GameObject.FindGameObjectsWithTag("StandarSlot");
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ManoJohn")
        {
            UIname.text = "旧钥匙";
            UIimage.sprite = Resources.Load<Sprite>("Sprites/Old_Key");
            for (int a = 0; a < SlotStandar.Length; a++)
            {
                if (SlotStandar[a].GetComponent<Image>().sprite.name == "StandarSlot")
                {
                    SlotStandar[a].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Old_Key");
                    // Ends the loop so only one slot is filled. With no slot still showing
                    // "StandarSlot", the key is not stored and stays where it is.
                    a = SlotStandar.Length;
                    Destroy(this.gameObject);
                }
            }
            GameObject.Find("ViewObject").SendMessage("ActivateView");
            
        }
    }

}
