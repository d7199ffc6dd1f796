/// <summary>
/// Kind of an item; decides where a tapped item goes (Slot_base) and which lists it joins (ItemData).
/// </summary>
public enum ItemType
{
    Simple,
    Supply,
    Cheese,
    Recipe,
    Craft,
    Aegis,
    Bottle,
    Rune
}
