using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Radial cooldown overlay that empties ImageUI.fillAmount in 0.1 s steps.
/// </summary>
public class SlotInv_cooldown : MonoBehaviour
{
    public int ItemId;
    public SlotManager SlotManagerScript;
    public bool IsShowAnimation;
    public bool IsInvokedAnimation = false;
    public Image ImageUI;
    private float fill;
    private float factor; //подгоняет факторы под используемый метод инвоуки - он вторгается 1 раз в 0.1 сек
    public int Cooldown;
    public int MaxCooldown;

    //Debug
    public bool isTestBegin = false;
    public bool isTestClear = false;

    // Use this for initialization
    void Awake()
    {
        SlotManagerScript = GameObject.Find("ManagerScripts").GetComponent<SlotManager>();
    }
	void Start () 
    {
	}
    /// <summary>
    /// при старте. cooldown - если анимация использована первый раз в игре (старт из паузы), то кулдовн должен быть не полным, не считая обноления - важно
    /// </summary>
    public void BeginCooldownAnim(float cooldown, int maxCooldown)
    {
        // A second call while running is ignored; ClearCooldownAnim must run first.
        if(!IsInvokedAnimation)
        {
            IsInvokedAnimation = true;
            // Starts partly full when time is left; e.g. 30 of 60 gives 0.5.
            fill = cooldown / maxCooldown;
            var rest = maxCooldown - (maxCooldown - cooldown); //обратный кулдовн - c этим значением будем сравнивать дробь
            // rest equals cooldown, so factor is 1/(maxCooldown*10); e.g. max 60 removes 1/600 per
            // tick and 0.5 empties in 30 s.
            factor = rest / maxCooldown / ( cooldown * 10); //divide по максимуму кулдовна в игре, умножение на x10 - потому что 10 циклов примерно 1 сек, все факторы примерно
            InvokeRepeating("DoAnim", 0.0f, 0.1f);
        }

    }
    /// <summary>
    /// Вызывает заполнение, или сброс при анебилет
    /// </summary>
    public void ClearCooldownAnim()
    {
        if(IsInvokedAnimation)
        {
            fill = 0.0f;
            IsInvokedAnimation = false;
            CancelInvoke("DoAnim");
            ImageUI.fillAmount = fill;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Inspector flags for testing the animation by hand.
        if (isTestBegin)
        {
            BeginCooldownAnim(Cooldown, MaxCooldown);
            isTestBegin = false;
        }
        if (isTestClear)
        {
            ClearCooldownAnim();
            isTestClear = false;
        }
	}
    private void DoAnim()
    {
        if(!SlotManagerScript.PlayerManagerScript.IsGamePaused)
        {
            // Fill may dip below zero once before clearing, which sets it back to 0.
            if (fill <= 0.0f) ClearCooldownAnim();
            fill -= factor;
            ImageUI.fillAmount = fill;
        }
    }
}
