/*
 * Describes a craft result, its id and its part items. GetPartCount returns the part count, 1 when
 * ItemParts is null, and 0 for an empty list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class CraftRecipe
{
    public int ItemId { get; set; }
    public Item ItemResult { get; set; }
    public List<Item> ItemParts { get; set; }
    public bool IsDeepRecipe { get; set; }
    public bool IsPt { get; set; }
    public int GetPartCount
    {
        get
        {
            if (ItemParts != null)
            {
                return ItemParts.Count;
            }
            else
            {
                return 1;
            }
        }
    }
}
