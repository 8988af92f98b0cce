/*
 * Renames every object tagged Burnied or Necro at Start with an index in the order
 * FindGameObjectsWithTag returns them, for example "BURNIED 0" and "BURNIED 1". The public arrays
 * are replaced by the lookup results.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    public GameObject[] Burnieds;
    public GameObject[] Necros;
    
    void Start()
    {
        Burnieds = GameObject.FindGameObjectsWithTag("Burnied");
        Necros = GameObject.FindGameObjectsWithTag("Necro");

        for (int i = 0; i < Burnieds.Length; i++)
        {
            Burnieds[i].name = "BURNIED " + i;
        }

        for (int i = 0; i < Necros.Length; i++)
        {
            Necros[i].name = "NECRO " + i;
        }

    }
}
