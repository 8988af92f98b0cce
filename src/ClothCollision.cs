/*
 * Makes every Cloth under this object collide with the CapsuleCollider on Clothing, all sharing
 * one one-element array.
 */
using UnityEngine;

public class ClothCollision : MonoBehaviour {

    private Cloth[] ClothColl;
    private CapsuleCollider[] JohnColl = new CapsuleCollider[1];

    void Start()
    {
        JohnColl[0] = GameObject.Find("Clothing").GetComponent<CapsuleCollider>();
        ClothColl = GetComponentsInChildren<Cloth>();
        for (int i = 0; i < ClothColl.Length; i++)
        {
            ClothColl[i].capsuleColliders = JohnColl;
        }
    }

}
