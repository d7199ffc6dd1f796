/*
 * Per-item display and stat data, keyed by ItemId: description texts, name color, cost, cooldown
 * and mana cost.
 */
using UnityEngine;

public class ItemDesc
{
    public int ItemId;
    public string DescriptionMainText;
    public string DescriptionBonuses;
    public string DescriptionBonusesGray;
    public int Cost;
    public Color ColorName;
    public int Cooldown;
    public int Manacost;
}
