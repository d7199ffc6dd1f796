/*
 * Holds a shop button's item id, cost label, status images and purchase flags as plain fields for
 * other code to read and set.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyButton : MonoBehaviour
{
    public int ItemBuyId;
    public bool IsBlocked;
    public bool IsBlockedByMoney;
    public Text CostText;
    public bool IsOnce;
    public bool IsMain;
    public bool IsExist;
    public Image ImageStatus;
    public Image ImageButton;

    public SlotManager SlotManagerScript;
}
