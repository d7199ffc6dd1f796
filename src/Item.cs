/*
 * Plain data for one item: id, name, type, and its sprite along with the sprite's name.
 */
using System;
using UnityEngine;

public class Item
{
    public int Id;
    public string Name;
    public ItemType Type;
    public string SpriteName;
    public Sprite Sprite;
}
