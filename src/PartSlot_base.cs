/*
 * Unity component for a part slot that holds one Slot object and can glide toward
 * EndPositionForMove. Start must run first, since it finds the SlotManager on the object named
 * "ManagerScripts". Update moves the slot while IsDoMove is set and the game is not paused, then
 * snaps it into place and clears IsDoMove. A click, or DoBackSlotToBaseIfWrong, sends the held
 * Slot back to its BaseSlot and clears this slot's references and item ids.
 */
using UnityEngine;

public class PartSlot_base : MonoBehaviour
{
	private const float MOVEMENT_TIME = 30f;

	public int MovedInPartItemId;

	public SlotManager SlotManagerScript;

	public GameObject SlotInPart;

	public int ItemIdInPart;

	public float speed = 5f;

	private Slot _slot;

	public Vector3 EndPositionForMove;

	public bool IsDoMove;

	public bool IsInverseMove;

	public bool IsFreeze;

	private Vector3 Vector3test;

	private Transform _thisTransform;

	private float timer;

	private float t;

	public float varTest;

	private void Start()
	{
		t = 0f;
		_slot = null;
		_thisTransform = transform;
		SlotManagerScript = GameObject.Find("ManagerScripts").GetComponent<SlotManager>();
	}

	private void Update()
	{
		if (IsDoMove && !SlotManagerScript.PlayerManagerScript.IsGamePaused)
		{
			if (!IsInverseMove)
			{
				// Each frame covers a fixed share of the remaining distance, e.g. deltaTime 0.02 ×
				// speed 5 × PlayerSpeed 1 gives 10%. Vector2.Lerp sets z to 0.
				_thisTransform.position = Vector2.Lerp(_thisTransform.position, EndPositionForMove, Time.deltaTime * (speed * SlotManagerScript.PlayerManagerScript.PlayerSpeed));
			}
			else
			{
				t += Time.deltaTime;
				// Step grows as time builds and distance shrinks, e.g. t 0.5, squared distance 4,
				// PlayerSpeed 1 gives 0.5 / 4 / 30 ≈ 0.004. Lerp clamps steps above 1.
				float step = t / (EndPositionForMove - _thisTransform.position).sqrMagnitude / (MOVEMENT_TIME / SlotManagerScript.PlayerManagerScript.PlayerSpeed);
				_thisTransform.position = Vector2.Lerp(_thisTransform.position, EndPositionForMove, step);
			}
			// Within about 0.003 units, snap exactly and reset t for the next inverse move.
			if ((EndPositionForMove - _thisTransform.position).sqrMagnitude <= 1e-05f)
			{
				_thisTransform.position = EndPositionForMove;
				IsDoMove = false;
				t = 0f;
			}
		}
	}

	public void OnMouseDown()
	{
		if (!SlotManagerScript.IsStarted || SlotManagerScript.PlayerManagerScript.IsGamePaused || SlotManagerScript.IsDoReincAegis)
		{
			return;
		}
		if (SlotInPart && !IsFreeze)
		{
			if (SlotInPart != null)
			{
				_slot = SlotInPart.GetComponent<Slot>();
			}
			if (_slot != null)
			{
				if (SlotManagerScript.PlayerManagerScript.IsDoSlowDegen)
				{
					SlotManagerScript.PlayerManagerScript.IsDoSlowDegen = false;
				}
				MovedInPartItemId = 0;
				SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();
				// The Slot is marked as returning before it starts moving back to its base.
				_slot.Status = Slot.StatusPosition.MoveToSlotBase;
				_slot.MoveSlotTo(_slot.BaseSlot, 15, true, false);
				SlotManagerScript.AnimMoveFromPartSlots(_slot.IndexSlot);
				_slot.Parent = null;
				SlotInPart = null;
				ItemIdInPart = 0;
				if (SlotManagerScript.PlayerManagerScript.IsDoRemoveScore)
				{
					SlotManagerScript.PlayerManagerScript.IsDoRemoveScore = false;
					SlotManagerScript.PsStreakBreak.Stop();
				}
			}
		}
	}

	/// <summary>
	/// Same return as a click, but it leaves the slow-degen and remove-score flags unchanged.
	/// </summary>
	public void DoBackSlotToBaseIfWrong()
	{
		if (!SlotManagerScript.IsStarted || SlotManagerScript.PlayerManagerScript.IsGamePaused || SlotManagerScript.IsDoReincAegis)
		{
			return;
		}
		if (SlotInPart && !IsFreeze)
		{
			_slot = SlotInPart.GetComponent<Slot>();
			if (_slot != null)
			{
				MovedInPartItemId = 0;
				SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();
				_slot.Status = Slot.StatusPosition.MoveToSlotBase;
				_slot.MoveSlotTo(_slot.BaseSlot, 15, true, false);
				SlotManagerScript.AnimMoveFromPartSlots(_slot.IndexSlot);
				_slot.Parent = null;
				SlotInPart = null;
				ItemIdInPart = 0;
			}
		}
	}
}
