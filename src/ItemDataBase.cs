/*
 * Adds one consumable entry to the public items list at Start, so the list holds it only after
 * Start has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemDatabase : MonoBehaviour
{
    public List<Item> items = new List<Item>();

    void Start()
    {
        items.Add(new Item("SpriteFlashLight", 0, "SpriteHealth", 10, 10, 1,
            Item.ItemType.Consumible));
    }
}
