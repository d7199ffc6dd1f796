/*
 * Drives a cooldown overlay by lowering an Image's fillAmount through a repeating DoAnim call.
 * Begin starts from a cooldown ratio, Resume restarts from a saved fill and step, and the two
 * clear methods stop the repeat. Ticks change nothing while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class Effect_cooldown : MonoBehaviour
{
    public bool IsInvokedAnimation;
    public float fill;
    public float factor;
    public int Cooldown;
    public int MaxCooldown;

    public bool isTestBegin;
    public bool isTestClear;

    public SlotManager SlotManagerScript;
    public Image ImageUI;

	void Awake () {
        // Finds ManagerScripts by name in Awake, so that object must exist when this component
        // wakes.
        SlotManagerScript = GameObject.Find("ManagerScripts").GetComponent<SlotManager>();
    }
	
	void Start () {
    }

    /// <summary>
    /// fill starts at cooldown/maxCooldown and drops by 0.1/maxCooldown every 0.1 s, so it empties
    /// with the cooldown; e.g. cooldown 5 of 10 gives factor 0.01, emptying in 5 s.
    /// </summary>
    public void BeginCooldownAnim(float cooldown, float maxCooldown)
    {
        IsInvokedAnimation = true;
        fill = ((cooldown) / (maxCooldown));
        factor = (1 / maxCooldown) * 0.1f ;
        InvokeRepeating("DoAnim", 0f, 0.1f);
    }

    /// <summary>
    /// Ignored while an animation is running, so Resume never stacks a second repeat.
    /// </summary>
    public void ResumeCooldownAnim(float _fill, float _factor)
    {
        if (!IsInvokedAnimation)
        {
            IsInvokedAnimation = true;
            fill = _fill;
            factor = _factor;
            InvokeRepeating("DoAnim", 0f, 0.1f);
        }
    }

    public void ClearCooldownAnim()
    {
        if (IsInvokedAnimation)
        {
            ImageUI.fillAmount = 0f;
            IsInvokedAnimation = false;
            CancelInvoke("DoAnim");
        }
    }

    /// <summary>
    /// Stops without writing to ImageUI, so the overlay keeps its current fill; ClearCooldownAnim
    /// instead empties it.
    /// </summary>
    public void ForClearAllCooldownAnim()
    {
        if (IsInvokedAnimation)
        {
            fill = 0;
            IsInvokedAnimation = false;
            CancelInvoke("DoAnim");
        }
    }

    private void Update ()
    {
        
    }

    private void DoAnim()
    {
        // A paused tick leaves fill unchanged, so paused time does not count toward the cooldown.
        if (!SlotManagerScript.PlayerManagerScript.IsGamePaused)
        {
            if (fill <= 0f)
            {
                ClearCooldownAnim();
            }

            fill -= factor;
            ImageUI.fillAmount = fill;
        }
    }
}
