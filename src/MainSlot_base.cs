/*
 * Relays mouse clicks on this object to the SlotManager found on the ManagerScripts object.
 */
using UnityEngine;

public class MainSlot_base : MonoBehaviour {

	public SlotManager SlotManagerScript;

	void Start () {
		SlotManagerScript = GameObject.Find("ManagerScripts").GetComponent<SlotManager>();
	}

	public void OnMouseDown () {
		SlotManagerScript.ClickMainSlot();
	}
}
