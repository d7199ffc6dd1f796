/*
 * Runs one inventory or stash slot in the UI. It keeps the slot's item id and count, shows the
 * item's sprite and count text, and handles dragging, dropping and selling by drag, with all
 * shared drag state kept in SlotManagerScript. OnBeginDrag on the source slot copies its item into
 * the manager's drag fields. OnDrag moves and tints the floating drag image, and OnDrop on the
 * target slot reads those fields to move, swap or merge items. Unity's input module sends the drop
 * to the target before the end-drag to the source, so OnEndDrag sells when released over the sell
 * button and then restores the visuals. Some stack moves between inventory and stash stop at a
 * count panel (OpenPanelSelectCountItemDrag), leaving SlotItemCountScriptsFrom/To set for it,
 * while other moves finish at once and clear the drag fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// One slot component. IsStashSlot selects whether it lives in SlotsStashScripts or
/// SlotsInvScripts, and drops look up the source slot in that list by DragingFromScriptIndex, which
/// OnBeginDrag copies from SlotIndex, so SlotIndex must match the slot's position in its list.
/// </summary>
public class ItemDragDrop : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    public bool IsStashSlot;
    public int SlotIndex;
    /// <summary>
    /// Shared manager through which every slot exchanges drag state, sprites, sound and UI panels;
    /// nothing here works without it assigned.
    /// </summary>
    public SlotManager SlotManagerScript;
    public Image SlotImage;
    public Text SlotCountText;
    /// <summary>
    /// Set by the ItemInSlotId setter for the ids it knows; OnBeginDrag copies it to
    /// DragingFromSlotItemType, which selects the stack or single-item path in OnDrop.
    /// </summary>
    public SlotInv_base.InvItemType SlotItemType;
    /// <summary>
    /// Resolved from the id in the ItemInSlotId setter; ShowItemInSlot reads its Sprite, so it must
    /// be non-null whenever the id is nonzero.
    /// </summary>
    public Item ItemInSlot;
    /// <summary>
    /// A cheese slot refuses every drop onto it, is not greyed out while dragged, and keeps its id
    /// when its stack is sold.
    /// </summary>
    public bool IsCheesesSlot;
    /// <summary>
    /// Backing stores for the two properties below, kept as B64X-encoded decimal text; every read
    /// decodes the text and parses it with Convert.ToInt32.
    /// </summary>
    private string xItemInSlotId;
    private string xItemInSlotCount;
    public int ItemInSlotId
    {
        get { return Convert.ToInt32(B64X.Decode(xItemInSlotId)); }
        set {
            // The encoded id is written first, so the ItemInSlotCount assignments in the switch
            // below already see the new id when they choose the count text.
            xItemInSlotId = B64X.Encode(value.ToString());
            // Zero means empty: only ItemInSlot and the sprite are reset here, so callers that
            // empty a slot also set its count and SlotItemType themselves.
            if (value == 0)
            {
                ItemInSlot = null;
                SlotImage.sprite = SlotManagerScript.SpriteEmptySlot;
            }
            else
            {
                // Maps known ids to an item type. Stack ids keep their current count, while
                // Bottle, Stick and ItemUse ids reset the count to 0, so a single item shows no
                // number; for example, setting 143 gives Bottle, count 0 and blank count text.
                switch (value)
                {
                    case 25:
                        SlotItemType = SlotInv_base.InvItemType.Stack;
                        break;
                    case 27:
                        SlotItemType = SlotInv_base.InvItemType.Stack;
                        break;
                    case 24:
                        SlotItemType = SlotInv_base.InvItemType.Stack;
                        break;
                    case 26:
                        SlotItemType = SlotInv_base.InvItemType.Stack;
                        break;
                    case 30:
                        SlotItemType = SlotInv_base.InvItemType.Stack;
                        break;
                    case 31:
                        SlotItemType = SlotInv_base.InvItemType.Stack;
                        break;
                    case 28:
                        SlotItemType = SlotInv_base.InvItemType.Stack;
                        break;
                    case 29:
                        SlotItemType = SlotInv_base.InvItemType.Stack;
                        break;
                    case 143:
                        SlotItemType = SlotInv_base.InvItemType.Bottle;
                        ItemInSlotCount = 0;
                        break;
                    case 11:
                        SlotItemType = SlotInv_base.InvItemType.Stick;
                        ItemInSlotCount = 0;
                        break;
                    case 150:
                        SlotItemType = SlotInv_base.InvItemType.Stick;
                        ItemInSlotCount = 0;
                        break;
                    case 69:
                        SlotItemType = SlotInv_base.InvItemType.ItemUse;
                        ItemInSlotCount = 0;
                        break;
                    case 70:
                        SlotItemType = SlotInv_base.InvItemType.ItemUse;
                        ItemInSlotCount = 0;
                        break;
                    case 71:
                        SlotItemType = SlotInv_base.InvItemType.ItemUse;
                        ItemInSlotCount = 0;
                        break;
                    case 80:
                        SlotItemType = SlotInv_base.InvItemType.ItemUse;
                        ItemInSlotCount = 0;
                        break;
                    case 153:
                        SlotItemType = SlotInv_base.InvItemType.Stack;
                        break;
                    default:
                        value = 0;
                        break;
                }
                // If the lookup finds no item, the slot shows the empty sprite instead of the
                // item's.
                ItemInSlot = SlotManagerScript.GetItemByIdFromAll(value);
                if (ItemInSlot != null)
                {
                    SlotImage.sprite = ItemInSlot.Sprite;
                }
                else
                {
                    SlotImage.sprite = SlotManagerScript.SpriteEmptySlot;
                }
            }
        }
    }
    public int ItemInSlotCount
    {
        // Decodes the stored text back to an int on every read, like the id getter.
        get { return Convert.ToInt32(B64X.Decode(xItemInSlotCount)); }
        set {
            // Only the text changes here; the id and item are untouched, so a count may be set
            // before or after the id.
            xItemInSlotCount = B64X.Encode(value.ToString());
            if (value == 0)
            {
                // Id 29 is the one item that shows a literal "0" when empty of count; for example,
                // id 29 with count 0 shows "0", while id 26 with count 0 shows nothing.
                if (ItemInSlotId == 29)
                {
                    SlotCountText.text = "0";
                }
                else
                {
                    SlotCountText.text = null;
                }
            }
            else
            {
                SlotCountText.text = value.ToString();
            }
        }
    }

	//________________________________________

	public void OnBeginDrag(PointerEventData eventData)
	{
	    // A new drag is refused while an earlier drag item is still waiting in the count panel.
	    if (SlotManagerScript.DragingItemId != 0 && SlotManagerScript.IsStartSelectCountInPanel) return;
	    if (ItemInSlotId != 0)
	    {
	        // An id 29 slot with count 0 has nothing to drag or sell.
	        if (ItemInSlotId == 29 && ItemInSlotCount == 0) return;
	        // Shows the sell button's glow, price preview and sell label and hides the buy label
	        // for the length of the drag; OnEndDrag switches them back.
	        SlotManagerScript.MainMenuScript.UserPanelObjBtnSellGlow.SetActive(true);
	        SlotManagerScript.MainMenuScript.UserPanelTextBtnSellPreCost.enabled = true;
	        SlotManagerScript.MainMenuScript.UserPanelTextBtnSell.enabled = true;
	        SlotManagerScript.MainMenuScript.UserPanelTextBtnBuy.enabled = false;
	        // Marks this slot as the drag source: OnDrop ignores drops when this is set, and
	        // OnEndDrag only acts when it is set.
	        IsDragBegin = true;
	        SlotManagerScript.IsStartDragDrop = true;
	        SlotManagerScript.ItemDragDropObj.SetActive(true);
	        // These fields are what OnDrop on the target slot reads; DragingFromScriptIndex plus
	        // IsDragingFromStash (set below) point back at this slot.
	        SlotManagerScript.DragingItemId = ItemInSlotId;
	        SlotManagerScript.DragingItemCount = ItemInSlotCount;
	        SlotManagerScript.ItemDragDropImage.sprite = SlotImage.sprite;
	        SlotManagerScript.DragingFromScriptIndex = SlotIndex;
	        SlotManagerScript.DragingFromSlotItemType = SlotItemType;
	        // OnDrop compares against this to detect a drop back onto the source slot.
	        SlotManagerScript.SlotItemCountScriptsFrom = this;
	        // Divisor applied to the shop price: 2 by default, 8 for id 26, 4 for id 25, with
	        // integer division; for a shop cost of 100 the preview is 50, 12 or 25.
	        var countCost = 2;
	        if (SlotManagerScript.DragingItemId == 26)
	        {
	            countCost = 8;
	        }
	        else if (SlotManagerScript.DragingItemId == 25)
	        {
	            countCost = 4;
	        }
	        // The preview is the divided price for the id alone and is not multiplied by the
	        // dragged count.
	        SlotManagerScript.MainMenuScript.UserPanelTextBtnSellPreCost.text =
	            (SlotManagerScript.ItemDataScript.GetCostItemsInShop(SlotManagerScript.DragingItemId)/countCost).ToString();
	        // Greys out the source while dragging; OnEndDrag sets it back to white.
	        if (!IsCheesesSlot) SlotImage.color = _colorGrayDark;
	        // Stacks show their count on the drag image and carry it in DragingItemCount, while
	        // other types show no number and carry 0; stash drags use a slightly smaller image
	        // scale (0.06 against 0.07).
	        if (SlotItemType == SlotInv_base.InvItemType.Stack)
	        {
	            if (IsStashSlot)
	            {
	                // Tells OnDrop whether DragingFromScriptIndex indexes SlotsStashScripts or
	                // SlotsInvScripts.
	                SlotManagerScript.IsDragingFromStash = true;
	                SlotManagerScript.ItemDragDropText.text = ItemInSlotCount.ToString();
	                SlotManagerScript.DragingItemCount = ItemInSlotCount;
	                SlotManagerScript.ItemDragDropTransform.transform.localScale = new Vector3(0.06f, 0.06f);
	            }
	            else
	            {
	                SlotManagerScript.IsDragingFromStash = false;
	                SlotManagerScript.ItemDragDropText.text = ItemInSlotCount.ToString();
	                SlotManagerScript.DragingItemCount = ItemInSlotCount;
	                SlotManagerScript.ItemDragDropTransform.transform.localScale = new Vector3(0.07f, 0.07f);
	            }
	        }
	        else
	        {
	            if (IsStashSlot)
	            {
	                SlotManagerScript.IsDragingFromStash = true;
	                SlotManagerScript.ItemDragDropText.text = null;
	                SlotManagerScript.DragingItemCount = 0;
	                SlotManagerScript.ItemDragDropTransform.transform.localScale = new Vector3(0.06f, 0.06f);
	            }
	            else
	            {
	                SlotManagerScript.IsDragingFromStash = false;
	                SlotManagerScript.ItemDragDropText.text = null;
	                SlotManagerScript.DragingItemCount = 0;
	                SlotManagerScript.ItemDragDropTransform.transform.localScale = new Vector3(0.07f, 0.07f);
	            }
	        }
	    }
	}
	
		//_____________________________________

		public void OnEndDrag(PointerEventData eventData)
		{
			// Only the slot that began the drag acts; IsDragBegin stays false when OnBeginDrag
			// returned early.
			if (IsDragBegin)
			{
				// Отпустить над кнопкой продажи
				if (eventData.pointerEnter == SlotManagerScript.MainMenuScript.UserPanelObjBtnSellGlow)
				{
					Debug.Log("начало продажи!");
					// Stays true while a stack sale waits in the count panel; the direct-sale
					// paths below clear it again.
					SlotManagerScript.IsStartSell = true;
					if (SlotManagerScript.DragingFromSlotItemType == SlotInv_base.InvItemType.Stack)
					{
						// A stack of more than one goes to the count panel instead of being sold
						// here, and the button state is left as it is for the panel.
						if (SlotManagerScript.DragingItemCount > 1)
						{
							// start count selling
							SlotManagerScript.SlotItemCountScriptsFrom = this;
							// The panel maximum is this slot's own count.
							SlotManagerScript.MainMenuScript.OpenPanelSelectCountItemDrag(ItemInSlotCount);
						}
						else
						{
							// sell all count
							var countCost = 2;
							if (SlotManagerScript.DragingItemId == 26)
							{
								countCost = 8;
							}
							else if (SlotManagerScript.DragingItemId == 25)
							{
								countCost = 4;
							}
							// Same divisor as the preview in OnBeginDrag; for example, a cost of
							// 90 for id 26 gives 90 / 8 = 11 money, for the whole stack of one.
							int cost = SlotManagerScript.ItemDataScript.GetCostItemsInShop(SlotManagerScript.DragingItemId);
							cost = cost/countCost;
							SlotManagerScript.UserDataManagerScript.Money = SlotManagerScript.UserDataManagerScript.Money + cost;
							// The cheese slot keeps id 29, as the panel sale does, and the owned
							// Cheeses go down by the one sold. Any other id is cleared before the
							// count so the count setter sees id 0 and hides the number.
							if (IsCheesesSlot)
							{
								SlotManagerScript.UserDataManagerScript.Cheeses -= ItemInSlotCount;
							}
							else
							{
								ItemInSlotId = 0;
							}
							// Count is cleared after the id, so for non-cheese slots the count
							// setter sees id 0 and blanks the text, while the cheese slot keeps id
							// 29 and shows "0".
							ItemInSlotCount = 0;
							SlotItemType = SlotInv_base.InvItemType.None;
							SlotManagerScript.IsStartSell = false;
							SlotManagerScript.MainMenuScript.UserPanelObjBtnSellGlow.SetActive(false);
							SlotManagerScript.MainMenuScript.UserPanelTextBtnSellPreCost.enabled = false;
							SlotManagerScript.MainMenuScript.UserPanelTextBtnSell.enabled = false;
							SlotManagerScript.MainMenuScript.UserPanelTextBtnBuy.enabled = true;
							// Clearing DragingItemId means later OnDrop calls find no drag in
							// progress and do nothing.
							SlotManagerScript.DragingItemId = 0;
							SlotManagerScript.ItemCountInDragSlot = 0;
							SlotManagerScript.DragingItemCount = 0;
							SlotManagerScript.StartMaxCountDrag = 0;
							// Money changed, so the buy buttons are refreshed against the new
							// balance.
							SlotManagerScript.MainMenuScript.UpdateBuyButtons();
							SlotManagerScript.SoundsPlayScript.Audiocoins.Play();
							SlotManagerScript.PlayerManagerScript.GetStatsHpMpForUserPanel();
						}
					}
					else
					{
						// sell non stack - sell all count
						int cost = SlotManagerScript.ItemDataScript.GetCostItemsInShop(ItemInSlotId);
						// Non-stack sales always use a divisor of 2 and ignore the count; a cost
						// of 150 pays 75.
						cost = cost/2;
						SlotManagerScript.UserDataManagerScript.Money = SlotManagerScript.UserDataManagerScript.Money + cost;
						// The sold slot is emptied through both setters and its type reset, and
						// the drag fields are cleared as in the stack sale.
						ItemInSlotId = 0;
						ItemInSlotCount = 0;
						SlotItemType = SlotInv_base.InvItemType.None;
						SlotManagerScript.IsStartSell = false;
						SlotManagerScript.MainMenuScript.UserPanelObjBtnSellGlow.SetActive(false);
						SlotManagerScript.MainMenuScript.UserPanelTextBtnSellPreCost.enabled = false;
						SlotManagerScript.MainMenuScript.UserPanelTextBtnSell.enabled = false;
						SlotManagerScript.MainMenuScript.UserPanelTextBtnBuy.enabled = true;
						SlotManagerScript.DragingItemId = 0;
						SlotManagerScript.ItemCountInDragSlot = 0;
						SlotManagerScript.DragingItemCount = 0;
						SlotManagerScript.StartMaxCountDrag = 0;
						SlotManagerScript.MainMenuScript.UpdateBuyButtons();
						SlotManagerScript.SoundsPlayScript.Audiocoins.Play();
						SlotManagerScript.PlayerManagerScript.GetStatsHpMpForUserPanel();
					}
				}
				else
				{
					// Released anywhere but the sell button: only the button labels are restored
					// here, because any move of the item was already done by the target's OnDrop.
					SlotManagerScript.MainMenuScript.UserPanelObjBtnSellGlow.SetActive(false);
					SlotManagerScript.MainMenuScript.UserPanelTextBtnSellPreCost.enabled = false;
					SlotManagerScript.MainMenuScript.UserPanelTextBtnSell.enabled = false;
					SlotManagerScript.MainMenuScript.UserPanelTextBtnBuy.enabled = true;
				}

				// Runs for every drag that began; it resets the visuals but leaves DragingItemId
				// and the count fields as the drop or sale left them, so a transfer waiting on the
				// count panel keeps its data.
				IsDragBegin = false;
				SlotManagerScript.IsStartDragDrop = false;
				SlotImage.color = Color.white;
				SlotManagerScript.ItemDragDropObj.SetActive(false);
				Debug.Log("OnEndDrag");
			}
		}

		/// <summary>
		/// Gives the slot an empty look without changing its stored id or count. It checks the
		/// cheese flag of the current drag source (SlotItemCountScriptsFrom), not of this slot, so
		/// that field must be set before the call.
		/// </summary>
		public void HideItemInSlot()
		{
			if (!SlotManagerScript.SlotItemCountScriptsFrom.IsCheesesSlot)
			{
				this.SlotImage.sprite = SlotManagerScript.SpriteEmptySlot;
				SlotCountText.text = null;
			}
		}

		/// <summary>
		/// Restores the sprite and count text from the stored values; unlike the count setter, a
		/// count of 0 shows blank even for id 29.
		/// </summary>
		public void ShowItemInSlot()
		{
			if (ItemInSlotId != 0)
			{
				this.SlotImage.sprite = ItemInSlot.Sprite;
				SlotCountText.text = ItemInSlotCount > 0 ? ItemInSlotCount.ToString() : null;
			}
		}

	//________________________________________

	public void OnDrag(PointerEventData eventData)
	{
        // Only the source slot moves the drag image, and only while a drag item is set.
        if (IsDragBegin && SlotManagerScript.DragingItemId != 0)
        {
	        // With nothing under the pointer, the drag image stays where it last was.
	        if (eventData.pointerEnter != null)
	        {
	            // The hovered object's rect is the plane that the screen point is projected onto,
	            // using the main camera.
	            var targetRect = eventData.pointerEnter.transform as RectTransform;
	            Vector3 pos;
	            if (
	                RectTransformUtility.ScreenPointToWorldPointInRectangle(targetRect, eventData.position, Camera.main,
	                    out pos))
	            {
	                SlotManagerScript.ItemDragDropTransform.position = pos;
	                // Over the sell button, the sell particles start once (only when stopped) and
	                // the glow turns yellow.
	                if (eventData.pointerEnter == SlotManagerScript.MainMenuScript.UserPanelObjBtnSellGlow)
	                {
	                    if (SlotManagerScript.PsSell.isStopped)
	                    {
	                        SlotManagerScript.PsSell.Play();
	                    }
	                    SlotManagerScript.ItemDragDropImageGlow.color = _colorYellowGlow;
	                }
	                else
	                {
	                    // Leaving the sell button stops the particles if they are running.
	                    if (SlotManagerScript.PsSell.isPlaying)
	                    {
	                        SlotManagerScript.PsSell.Stop();
	                    }

	                    // Id 29 always glows red away from the sell button, matching OnDrop, which
	                    // refuses it in normal slots and the cheese slot, which refuses every
	                    // drop.
	                    if (SlotManagerScript.DragingItemId == 29)
	                    {
	                        SlotManagerScript.ItemDragDropImageGlow.color = _colorRedGlow;
	                    }
	                    else
	                    {
	                        // Green when the hovered object is one of the listed inventory or
	                        // stash slot objects; anything else turns red.
	                        if (SlotManagerScript.MainMenuScript.UserPanelObjSlotItems.Contains(eventData.pointerEnter) ||
	                            SlotManagerScript.MainMenuScript.UserPanelObjStashItems.Contains(eventData.pointerEnter))
	                        {
	                            SlotManagerScript.ItemDragDropImageGlow.color = _colorGreenGlow;
	                        }
	                        else
	                        {
	                            // Skips reassigning the color when it is already red.
	                            if (SlotManagerScript.ItemDragDropImageGlow.color != _colorRedGlow)
	                            {
	                                SlotManagerScript.ItemDragDropImageGlow.color = _colorRedGlow;
	                            }
	                        }
	                    }
	                }
	            }
	        }
        }
    }

		//___________________________________

		private Color _colorGrayDark = new Color(0.25f, 0.25f, 0.25f);
		/// <summary>
		/// Glow tints for the drag image set in OnDrag: green over a slot, red elsewhere or for id
		/// 29, yellow over the sell button. The dark grey above is the source slot's tint while it
		/// is dragged.
		/// </summary>
		private Color _colorGreenGlow = new Color(0.0f, 0.6f, 0.1f);
		private Color _colorRedGlow = new Color(0.5f, 0.1f, 0f);
		private Color _colorYellowGlow = new Color(0.8f, 0.8f, 0.1f);

	/// <summary>
	/// True only on the source slot between OnBeginDrag and OnEndDrag.
	/// </summary>
	public bool IsDragBegin;

	//_______________________________

	public void OnDrop(PointerEventData eventData)
	{
	    // Reset first, so every count-panel maximum computed below as source count plus
	    // ItemCountInDragSlot is just the source count.
	    SlotManagerScript.ItemCountInDragSlot = 0;
		// Set again only in the two branches that push the target's stack into another slot before
		// opening the count panel.
		SlotManagerScript.IsSlotItemToOtherItem = false;
		// A drop back onto the source slot does nothing, and no sound plays.
		if (SlotManagerScript.SlotItemCountScriptsFrom == this)
		{
			Debug.Log("сам в себя... return");
			return;
		}
		// A drop is handled only on a slot other than the source, with a drag item set and no
		// count panel open.
		if (!IsDragBegin && SlotManagerScript.DragingItemId != 0 && !SlotManagerScript.IsStartSelectCountInPanel)
		{
			// The cheese slot refuses every drop and shows a two-language message for 2 seconds.
			if (IsCheesesSlot)
			{
				SlotManagerScript.MainMenuScript.MessageShow(
					"In this slot you can only store cheese",
					"В этом слоте можно храниться только сыр", 2f, 30);
				Debug.Log("в этом слоте можно храниться только сыр");
				return;
			}
			// Id 29 may not go into a normal slot; this returns before any change is made.
			if (SlotManagerScript.DragingItemId == 29)
			{
				SlotManagerScript.MainMenuScript.MessageShow(
					"Cheese cannot be stored in the normal slots",
					"Сыр нельзя хранить в обычных слотах", 2f, 30);
				Debug.Log("сыр нельзя хранить в обычном слоте");
				return;
			}
			// Four main branches: stack or single item, each dragged from the stash or from the
			// inventory, each then split by whether the target is a stash or inventory slot.
			if (SlotManagerScript.DragingFromSlotItemType == SlotInv_base.InvItemType.Stack)
			{
				if (SlotManagerScript.IsDragingFromStash)
				{
					if (IsStashSlot)
					{
						// тянем итемы в стеше из стеша... на саму себя
						if (SlotManagerScript.DragingFromScriptIndex == SlotIndex) return;
						// если не пустой слот, то в место клика передвинется итем на место где тянули 
						if (ItemInSlotId != 0)
						{
							// Swap with an occupied stash slot. Counts are written before ids, and
							// the id setter then assigns SlotItemType and resets the count to 0
							// for single-item ids.
							int saveInSlotItemCount = ItemInSlotCount;
							int saveInSlotItemId = ItemInSlotId;
							ItemInSlotCount = SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex]
								.ItemInSlotCount;
							ItemInSlotId = SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId;
							SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount =
								saveInSlotItemCount;
							SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = saveInSlotItemId;
						}
						else
						{
							// Empty target: the whole stack moves with no count panel, whatever
							// its size, and the source is emptied.
							ItemInSlotId = SlotManagerScript.DragingItemId;
							ItemInSlotCount = SlotManagerScript.DragingItemCount;
							if (SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex] != null)
							{
								SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount = 0;
								SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = 0;
								SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].SlotItemType =
									SlotInv_base.InvItemType.None;
							}
							SlotManagerScript.DragingItemId = 0;
							SlotManagerScript.ItemCountInDragSlot = 0;
							SlotManagerScript.DragingItemCount = 0;
							SlotManagerScript.StartMaxCountDrag = 0;
						}
					}
					else
					{
						// This - отпускаем в инвентаре
						// If Same Id or Null Slot... тянем итемы из стеша в инвентарь
						if (ItemInSlotId == SlotManagerScript.DragingItemId || ItemInSlotId == 0)
						{
							// если такой же предмет или свободный слот
							int saveIndexForInvSlot = SlotManagerScript.GetIndexForDragSlot(SlotManagerScript.DragingItemId,
								IsStashSlot);
							// More than one item: nothing moves yet, and From/To are recorded for
							// the count panel to finish the transfer.
							if (SlotManagerScript.DragingItemCount > 1)
							{
								// Start dialog for select count for transfer
								SlotManagerScript.SlotItemCountScriptsFrom =
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex];
								if (saveIndexForInvSlot < 0)
								{
									SlotManagerScript.SlotItemCountScriptsTo = this;
								}
								else
								{
									if (SlotIndex != saveIndexForInvSlot && ItemInSlotId == 0)
									{
										// если тотже предмет, есть слот в инвентаре и он пуст (но не место клика)
										// то в место клика перемещаем слот из инвентаря в место клика... и в него тянем итем
										ItemInSlotId = SlotManagerScript.SlotsInvScripts[saveIndexForInvSlot].ItemInSlotId;
										ItemInSlotCount = SlotManagerScript.SlotsInvScripts[saveIndexForInvSlot].ItemInSlotCount;
										SlotManagerScript.SlotsInvScripts[saveIndexForInvSlot].ItemInSlotId = 0;
										SlotManagerScript.SlotsInvScripts[saveIndexForInvSlot].ItemInSlotCount = 0;
										SlotManagerScript.SlotsInvScripts[saveIndexForInvSlot].SlotItemType =
											SlotInv_base.InvItemType.None;
										SlotManagerScript.SlotItemCountScriptsTo = this;
									}
									else
									{
										SlotManagerScript.SlotItemCountScriptsTo = SlotManagerScript.SlotsInvScripts[saveIndexForInvSlot];
									}
								}
								// Panel maximum is the source stack's count plus
								// ItemCountInDragSlot, which is 0 after the reset above; a source
								// of 12 gives a maximum of 12.
								SlotManagerScript.MainMenuScript.OpenPanelSelectCountItemDrag(
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount +
									SlotManagerScript.ItemCountInDragSlot);
							}
							else
							{
								// одиночный итем          
								if (saveIndexForInvSlot < 0)
								{
									// Single item: it either fills the drop slot or is added to
									// the found slot; a found slot holding 3 becomes 4.
									ItemInSlotId = SlotManagerScript.DragingItemId;
									ItemInSlotCount = SlotManagerScript.DragingItemCount;
								}
								else
								{
									// The id is set before the count is added, so the count setter
									// already sees the right id.
									SlotManagerScript.SlotsInvScripts[saveIndexForInvSlot].ItemInSlotId =
										SlotManagerScript.DragingItemId;
									SlotManagerScript.SlotsInvScripts[saveIndexForInvSlot].ItemInSlotCount +=
										SlotManagerScript.DragingItemCount;
								}
								// The stash source is emptied through the count, id and type in
								// that order.
								if (SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex] != null)
								{
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount =
										0;
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = 0;
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].SlotItemType =
										SlotInv_base.InvItemType.None;
								}
								SlotManagerScript.DragingItemId = 0;
								SlotManagerScript.ItemCountInDragSlot = 0;
								SlotManagerScript.DragingItemCount = 0;
								SlotManagerScript.StartMaxCountDrag = 0;
							}
						}
						else
						{
							// тянем итемы из стеша в инвентарь... на другой предмет
							int saveIndexForNullSlot = SlotManagerScript.GetIndexForDragSlot(SlotManagerScript.DragingItemId, false);
							if (saveIndexForNullSlot < 0)
							{
								// если в инвентаре пустых слотов нет
								int saveIndexNullSlotForStash = SlotManagerScript.GetIndexForDragSlot(ItemInSlotId, true);
								if (saveIndexNullSlotForStash < 0)
								{
									// просто 2 слота меняются местами
									int saveTempId = SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex]
										.ItemInSlotId;
									int saveTempCount = SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex]
										.ItemInSlotCount;
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount =
										ItemInSlotCount;
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId =
										ItemInSlotId;
									ItemInSlotId = saveTempId;
									ItemInSlotCount = saveTempCount;
								}
								else
								{
									// и уже в стеше есть пустой слот, то нужно выбрать количество для передвижения
									SlotManagerScript.IsSlotItemToOtherItem = true;
									// The target's stack is added to the found stash slot, and the
									// target takes the dragged id and full count; the panel then
									// sets the final split, with the source's count as maximum.
									// For example, a target holding 5 pushes those 5 into the
									// stash slot.
									SlotManagerScript.SlotsStashScripts[saveIndexNullSlotForStash].ItemInSlotCount += ItemInSlotCount;
									ItemInSlotCount = SlotManagerScript.DragingItemCount;
									ItemInSlotId = SlotManagerScript.DragingItemId;
									SlotManagerScript.SlotItemCountScriptsFrom =
										SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex];
									SlotManagerScript.SlotItemCountScriptsTo = this;
									SlotManagerScript.MainMenuScript.OpenPanelSelectCountItemDrag(
										SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount);
								}
                           }
							else
							{
								// сам поменяется номерами слот в инвентарь
								int saveItemId = ItemInSlotId;
								int saveItemCount = ItemInSlotCount;
								ItemInSlotId = SlotManagerScript.SlotsInvScripts[saveIndexForNullSlot].ItemInSlotId;
								ItemInSlotCount = SlotManagerScript.SlotsInvScripts[saveIndexForNullSlot].ItemInSlotCount;
								SlotManagerScript.SlotsInvScripts[saveIndexForNullSlot].ItemInSlotId = saveItemId;
								SlotManagerScript.SlotsInvScripts[saveIndexForNullSlot].ItemInSlotCount = saveItemCount;
								SlotManagerScript.SlotItemCountScriptsFrom =
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex];
								SlotManagerScript.SlotItemCountScriptsTo = this;
								SlotManagerScript.MainMenuScript.OpenPanelSelectCountItemDrag(
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount +
									ItemInSlotCount);
							}
						}
					}
				}
				else
				{
					// тяним итемы инвентаря в инвентарь
					if (!IsStashSlot)
					{
						// если куда то в инвентарь
						// если в инвентарь... но на саму себя ... нет логики добавления стека... ну и этого тоже... return
						if (SlotManagerScript.DragingFromScriptIndex == SlotIndex) return;
						// если не пустой слот, то в место клика передвинется итем на место где тянули 
						if (ItemInSlotId != 0)
						{
							// Swap with an occupied inventory slot, counts before ids as in the
							// stash swap.
							int saveInSlotItemCount = ItemInSlotCount;
							int saveInSlotItemId = ItemInSlotId;
							ItemInSlotCount = SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount;
							ItemInSlotId = SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId;
							SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount =
								saveInSlotItemCount;
							SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = saveInSlotItemId;
						}
						else
						{
							// Empty target: the whole stack moves, the source is emptied, and only
							// this path clears DragingItemId among the two.
							ItemInSlotId = SlotManagerScript.DragingItemId;
							ItemInSlotCount = SlotManagerScript.DragingItemCount;
							if (SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex] != null)
							{
								SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount = 0;
								SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = 0;
								SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].SlotItemType =
									SlotInv_base.InvItemType.None;
							}
							SlotManagerScript.DragingItemId = 0;
						}
						// Count fields are cleared after both the swap and the move.
						SlotManagerScript.ItemCountInDragSlot = 0;
						SlotManagerScript.DragingItemCount = 0;
						SlotManagerScript.StartMaxCountDrag = 0;
					}
					else
					{
						// тянем итемы из инвентаря в стеш
						// If Same Id or Null Slot
						if (ItemInSlotId == SlotManagerScript.DragingItemId || ItemInSlotId == 0)
						{
							// если такой же предмет или свободный слот
							int saveIndexForStashSlot = SlotManagerScript.GetIndexForDragSlot(SlotManagerScript.DragingItemId,
								IsStashSlot);
							if (SlotManagerScript.DragingItemCount > 1)
							{
								// Start dialog for select count for transfer
								SlotManagerScript.SlotItemCountScriptsFrom =
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex];
								if (saveIndexForStashSlot < 0)
								{
									SlotManagerScript.SlotItemCountScriptsTo = this;
								}
								else
								{
									if (SlotIndex != saveIndexForStashSlot && ItemInSlotId == 0)
									{
										// если тотже предмет, есть слот в стеше и он пуст (но не место клика)
										// то в место клика перемещаем слот из стеша в место клика... и в него тянем итем
										ItemInSlotId = SlotManagerScript.SlotsStashScripts[saveIndexForStashSlot].ItemInSlotId;
										ItemInSlotCount = SlotManagerScript.SlotsStashScripts[saveIndexForStashSlot].ItemInSlotCount;
										SlotManagerScript.SlotsStashScripts[saveIndexForStashSlot].ItemInSlotId = 0;
										SlotManagerScript.SlotsStashScripts[saveIndexForStashSlot].ItemInSlotCount = 0;
										SlotManagerScript.SlotsStashScripts[saveIndexForStashSlot].SlotItemType =
											SlotInv_base.InvItemType.None;
										SlotManagerScript.SlotItemCountScriptsTo = this;
									}
									else
									{
										SlotManagerScript.SlotItemCountScriptsTo =
											SlotManagerScript.SlotsStashScripts[saveIndexForStashSlot];
									}
								}
								// Maximum is the inventory source count, as ItemCountInDragSlot is
								// 0 here.
								SlotManagerScript.MainMenuScript.OpenPanelSelectCountItemDrag(
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount +
									SlotManagerScript.ItemCountInDragSlot);
							}
							else
							{
								// одиночный итем          
								if (saveIndexForStashSlot < 0)
								{
									ItemInSlotId = SlotManagerScript.DragingItemId;
									ItemInSlotCount = SlotManagerScript.DragingItemCount;
								}
								else
								{
									SlotManagerScript.SlotsStashScripts[saveIndexForStashSlot].ItemInSlotId =
										SlotManagerScript.DragingItemId;
									SlotManagerScript.SlotsStashScripts[saveIndexForStashSlot].ItemInSlotCount +=
										SlotManagerScript.DragingItemCount;
								}
								if (SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex] != null)
								{
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount = 0;
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = 0;
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].SlotItemType =
										SlotInv_base.InvItemType.None;
								}
								SlotManagerScript.DragingItemId = 0;
								SlotManagerScript.ItemCountInDragSlot = 0;
								SlotManagerScript.DragingItemCount = 0;
								SlotManagerScript.StartMaxCountDrag = 0;
							}
						}
						else
						{
							// тянем итемы из инвентаря в стеш... на другой предмет
							int saveIndexForNullSlot = SlotManagerScript.GetIndexForDragSlot(SlotManagerScript.DragingItemId, true);
							if (saveIndexForNullSlot < 0)
							{
								// если в стеше пустых слотов нет
								int saveIndexNullSlotForStash = SlotManagerScript.GetIndexForDragSlot(ItemInSlotId, false);
								if (saveIndexNullSlotForStash < 0)
								{
									// просто 2 слота меняются местами
									int saveTempId = SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex]
										.ItemInSlotId;
									int saveTempCount = SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex]
										.ItemInSlotCount;
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount =
										ItemInSlotCount;
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId =
										ItemInSlotId;
									ItemInSlotId = saveTempId;
									ItemInSlotCount = saveTempCount;
								}
								else
								{
									// и уже в инвентаре есть пустой слот, то нужно выбрать количество для передвижения
									SlotManagerScript.IsSlotItemToOtherItem = true;
									// Same push-aside as in the stash-to-inventory case, with the
									// lists exchanged, before the count panel opens.
									SlotManagerScript.SlotsInvScripts[saveIndexNullSlotForStash].ItemInSlotCount += ItemInSlotCount;
									ItemInSlotCount = SlotManagerScript.DragingItemCount;
									ItemInSlotId = SlotManagerScript.DragingItemId;
									SlotManagerScript.SlotItemCountScriptsFrom =
										SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex];
									SlotManagerScript.SlotItemCountScriptsTo = this;
									SlotManagerScript.MainMenuScript.OpenPanelSelectCountItemDrag(
										SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount);
								}
							}
							else
							{
								// сам поменяется номерами слот в стеше
								int saveItemId = ItemInSlotId;
								int saveItemCount = ItemInSlotCount;
								ItemInSlotId = SlotManagerScript.SlotsStashScripts[saveIndexForNullSlot].ItemInSlotId;
								ItemInSlotCount = SlotManagerScript.SlotsStashScripts[saveIndexForNullSlot].ItemInSlotCount;
								SlotManagerScript.SlotsStashScripts[saveIndexForNullSlot].ItemInSlotId = saveItemId;
								SlotManagerScript.SlotsStashScripts[saveIndexForNullSlot].ItemInSlotCount = saveItemCount;
								SlotManagerScript.SlotItemCountScriptsFrom =
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex];
								SlotManagerScript.SlotItemCountScriptsTo = this;
								SlotManagerScript.MainMenuScript.OpenPanelSelectCountItemDrag(
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount +
									ItemInSlotCount);
							}
						}
					}
				}
			}
			// не стек... 1 шт.
			else
			{
				// тянем итемы из стеша
				if (SlotManagerScript.IsDragingFromStash)
				{
					// тянем итемы из стеша в стеш
					if (IsStashSlot)
					{
						// из стеша на слот стеша...
						if (SlotManagerScript.DragingFromScriptIndex == SlotIndex) return;

						// Single items carry no count: the target's count is set to 0 before the
						// dragged id arrives, and the source receives the target's count and id.
						if (ItemInSlotId != 0)
						{
							// тянули предмет не стекующийся в стеше, в самом стеше, на другой слот с предметом... то они меняются
							int saveTempId = ItemInSlotId;
							int saveTempCount = ItemInSlotCount;
							ItemInSlotCount = 0;
							ItemInSlotId = SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId;
							SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount =
								saveTempCount;
							SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = saveTempId;
							SlotManagerScript.DragingItemId = 0;
							SlotManagerScript.ItemCountInDragSlot = 0;
							SlotManagerScript.DragingItemCount = 0;
							SlotManagerScript.StartMaxCountDrag = 0;
						}
						else
						{
							// тянули предмет не стекующийся в стеше, в самом стеше на слот пустой...
							SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = 0;
							SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].SlotItemType =
								SlotInv_base.InvItemType.None;
							ItemInSlotId = SlotManagerScript.DragingItemId;
							SlotManagerScript.DragingItemId = 0;
							SlotManagerScript.ItemCountInDragSlot = 0;
							SlotManagerScript.DragingItemCount = 0;
							SlotManagerScript.StartMaxCountDrag = 0;
						}
					}
					else
					{
						// тяним итемы из стеша в инвентарь
						if (ItemInSlotId != 0)
						{
							// если не пустой слот
							if (SlotItemType == SlotInv_base.InvItemType.Stack)
							{
								// ищем в стеше слот с таким же предметом или пустой слот
								int saveIndexNullSlotForInv = SlotManagerScript.GetIndexForDragSlot(ItemInSlotId, true);
								if (saveIndexNullSlotForInv < 0)
								{
									// No room in the stash: the single item and the stack swap
									// slots, and the target's count is reset to 0.
									int saveTempCount = ItemInSlotCount;
									int saveTempId = ItemInSlotId;
									ItemInSlotId = SlotManagerScript.DragingItemId;
									ItemInSlotCount = 0;
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount =
										saveTempCount;
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId =
										saveTempId;
									SlotManagerScript.ItemCountInDragSlot = 0;
									SlotManagerScript.DragingItemCount = 0;
									SlotManagerScript.StartMaxCountDrag = 0;
								}
								else
								{
									// стек из инвентаря уходит в стеш...
									SlotManagerScript.SlotsStashScripts[saveIndexNullSlotForInv].ItemInSlotCount += ItemInSlotCount;
									ItemInSlotCount = 0;
									ItemInSlotId = SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId;
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = 0;
									SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].SlotItemType =
										SlotInv_base.InvItemType.None;
									SlotManagerScript.ItemCountInDragSlot = 0;
									SlotManagerScript.DragingItemCount = 0;
									SlotManagerScript.StartMaxCountDrag = 0;
								}
							}
							else
							{
								// Both are single items, so only the ids are exchanged.
								int saveTempId = ItemInSlotId;
								ItemInSlotId = SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId;
								SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = saveTempId;
								SlotManagerScript.ItemCountInDragSlot = 0;
								SlotManagerScript.DragingItemCount = 0;
								SlotManagerScript.StartMaxCountDrag = 0;
							}
						}
						else
						{
							// сразу меняем... т.к. пустой слот в инвентаре
							SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = 0;
							SlotManagerScript.SlotsStashScripts[SlotManagerScript.DragingFromScriptIndex].SlotItemType =
								SlotInv_base.InvItemType.None;
							ItemInSlotId = SlotManagerScript.DragingItemId;
							SlotManagerScript.DragingItemId = 0;
							SlotManagerScript.ItemCountInDragSlot = 0;
							SlotManagerScript.DragingItemCount = 0;
							SlotManagerScript.StartMaxCountDrag = 0;
						}
					}
				}
				else
				{
					// тянем итемы из инвентаря
					if (!IsStashSlot)
					{
						// если в инвентарь... но на саму себя ... return
						if (SlotManagerScript.DragingFromScriptIndex == SlotIndex) return;
						// если НЕ пустой слот -> 
						if (ItemInSlotId != 0)
						{
							// тянули предмет не стекующийся в инвентаре, в самом инвентаре, на другой слот с предметом... то они меняются
							int saveTempId = ItemInSlotId;
							// Swap with an occupied inventory slot, the same as the stash-to-stash
							// single-item swap.
							int saveTempCount = ItemInSlotCount;
							ItemInSlotCount = 0;
							ItemInSlotId = SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId;
							SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount =
								saveTempCount;
							SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = saveTempId;
							SlotManagerScript.DragingItemId = 0;
							SlotManagerScript.ItemCountInDragSlot = 0;
							SlotManagerScript.DragingItemCount = 0;
							SlotManagerScript.StartMaxCountDrag = 0;
						}
						else // если слот ПУСТОЙ -> НЕМЕДЛЕННО переносим...
						{
							// тянули предмет не стекующийся в инвентаре, в самом инвентаре на слот пустой...
							SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = 0;
							SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].SlotItemType =
								SlotInv_base.InvItemType.None;
							ItemInSlotId = SlotManagerScript.DragingItemId;
							SlotManagerScript.DragingItemId = 0;
							SlotManagerScript.ItemCountInDragSlot = 0;
							SlotManagerScript.DragingItemCount = 0;
							SlotManagerScript.StartMaxCountDrag = 0;
						}
					}
					else
					{
						// тянем итемы из инвентаря в стеш
						if (ItemInSlotId != 0)
						{
							// если не пустой слот
							if (SlotItemType == SlotInv_base.InvItemType.Stack)
							{
								// ищем в инвентаре слот с таким же предметом или пустой слот
								int saveIndexNullSlotForStash = SlotManagerScript.GetIndexForDragSlot(ItemInSlotId, false);
								if (saveIndexNullSlotForStash < 0)
								{
									// No room in the inventory: the single item and the stack swap
									// slots.
									int saveTempCount = ItemInSlotCount;
									int saveTempId = ItemInSlotId;
									ItemInSlotId = SlotManagerScript.DragingItemId;
									ItemInSlotCount = 0;
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotCount =
										saveTempCount;
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId =
										saveTempId;
									SlotManagerScript.ItemCountInDragSlot = 0;
									SlotManagerScript.DragingItemCount = 0;
									SlotManagerScript.StartMaxCountDrag = 0;
								}
								else
								{
									// стек из стеша уходит в инвентарь...
									SlotManagerScript.SlotsInvScripts[saveIndexNullSlotForStash].ItemInSlotCount += ItemInSlotCount;
									ItemInSlotCount = 0;
									ItemInSlotId = SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId;
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = 0;
									SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].SlotItemType =
										SlotInv_base.InvItemType.None;
									SlotManagerScript.ItemCountInDragSlot = 0;
									SlotManagerScript.DragingItemCount = 0;
									SlotManagerScript.StartMaxCountDrag = 0;
								}
							}
							else
							{
								// Two single items exchange ids only.
								int saveTempId = ItemInSlotId;
								ItemInSlotId = SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId;
								SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = saveTempId;
								SlotManagerScript.ItemCountInDragSlot = 0;
								SlotManagerScript.DragingItemCount = 0;
								SlotManagerScript.StartMaxCountDrag = 0;
							}
						}
						else
						{
							// сразу меняем... т.к. пустой слот в стеше
							SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].ItemInSlotId = 0;
							SlotManagerScript.SlotsInvScripts[SlotManagerScript.DragingFromScriptIndex].SlotItemType =
								SlotInv_base.InvItemType.None;
							ItemInSlotId = SlotManagerScript.DragingItemId;
							SlotManagerScript.DragingItemId = 0;
							SlotManagerScript.ItemCountInDragSlot = 0;
							SlotManagerScript.DragingItemCount = 0;
							SlotManagerScript.StartMaxCountDrag = 0;
						}
					}
				}
			}
			// Runs after every drop that passed the guards and did not return early, including
			// drops that only opened the count panel.
			SlotManagerScript.SoundsPlayScript.AudioEndSupply.Play();
			SlotManagerScript.PlayerManagerScript.GetStatsHpMpForUserPanel();
		}
	}

		/// <summary>
		/// Required by IPointerEnterHandler; hovering does nothing.
		/// </summary>
		public void OnPointerEnter(PointerEventData eventData)
		{
			
		}

		//______________________

		public void OnPointerExit(PointerEventData eventData)
		{
			
		}
}
