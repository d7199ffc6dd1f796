/*
 * Tracks the player's HP, MP, score, money, streak and timed effects for one game session, and
 * keeps their UI bars, counters and particles in step. Start looks up the SlotManager, fills the
 * 14 PlayerEffect slots and schedules UpdatePlayer every 0.05 s, UpdateBonus every 0.5 s and
 * DoSlowDegen every 0.03 s. InitNewGame must run before play because it sets maxHP and maxMP,
 * which the HP and MP setters clamp to and divide by. Each UpdatePlayer tick turns the active
 * effect slots, difficulty and user skills into regen and degen, applies them through the HP and
 * MP setters, and on zero HP schedules either an aegis revival or the end of the game. Most
 * counters are kept as B64X-encoded strings and read back with Convert, and IsTraining makes most
 * scoring and effect methods return early.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class PlayerManager : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Base maximum HP before level, Skill0 and passive items are added; InitNewGame and
    /// GetStatsHpMpForUserPanel both start from it.
    /// </summary>
    const int DEFAULT_HP = 400;
    const int DEFAULT_MP = 400;

    /// <summary>
    /// HP gained per point of (Skill0 * 2 + CurrentLvl), so one Skill0 point counts as two levels.
    /// Example: level 5, Skill0 3 gives (6 + 5) * 19 = 209, so 609 HP online before items.
    /// </summary>
    const int HP_PLUS = 19;
    const int MP_PLUS = 13;

    /// <summary>
    /// Regen applied per UpdatePlayer tick; ticks come every 0.05 s, so the shown per-second
    /// figures multiply these per-tick values by 20.
    /// </summary>
    const float HPregenDefaultStart = 0.01f;
    const float MPregenDefaultStart = 0.01f;

    /// <summary>
    /// Per-tick regen added for each point of (CurrentLvl + Skill0 * 2); MP gains slightly more per
    /// point than HP.
    /// </summary>
    const float HPregenDefault = 0.0015f;
    const float MPregenDefault = 0.002f;

    const float HPdegenDefault = 0.05f;
    const float MPdegenDefault = 0.05f;

    //global vars
    public bool IsGameOffline;

    string xCreated;
    /// <summary>
    /// Stored as the B64X-encoded string of the number and parsed back with Convert.ToInt32 on
    /// every read. In training the setter also writes the value to the training streak text, shown
    /// as 0 when negative.
    /// </summary>
    public int Created {
        get { return Convert.ToInt32(B64X.Decode(xCreated)); }
        set {
            xCreated = B64X.Encode(value.ToString());
            if (IsTraining) StreakTxtTraining.text = (value < 0 ? 0 : value).ToString();
        }
    }

    string xTrainingErrors;
    /// <summary>
    /// Same encoded storage as Created; InitNewGame resets it to 0 only when a training session
    /// starts.
    /// </summary>
    public int TrainingErrors {
        get { return Convert.ToInt32(B64X.Decode(xTrainingErrors)); }
        set { xTrainingErrors = B64X.Encode(value.ToString()); }
    }
    /// <summary>
    /// Ad counters that InitNewGame resets to 0 at the start of every game.
    /// </summary>
    public int AdsVideoShowed;
    public int AdsImageShowed;
    public int AdsVideoFinished;
    public int AdsImageClicked;

    // timer for training
    public Image TimerTrainingImage;
    public Text TimerTrainingText;
    /// <summary>
    /// Whole seconds of the training countdown; TimerTrainingCurrent drops by one per
    /// DoTimerTrainingInvoke call while TimerTrainingCurrentView drops by 0.05 per UpdatePlayer
    /// tick to drive a smooth fill.
    /// </summary>
    public int TimerTrainingMax;
    public int TimerTrainingCurrent;
    public float TimerTrainingCurrentView;
    /// <summary>
    /// Per-tick amount UpdatePlayer adds back to TimerTrainingCurrentView after an abort, set by
    /// AbortTimerTraining.
    /// </summary>
    public float TimerTrainingCurrentViewFactor;
    public bool IsDoAnimImageTimerTraining;
    public Animator TimerTrainingAnimator;
    public ParticleSystem TimerTrainingPS;

    /// <summary>
    /// Countdown length grows with the recipe size: a main item with 4 parts gives 5 + 4 * 3 = 17
    /// seconds. The repeat starts with no delay and then fires once per second.
    /// </summary>
    public void NewTimerTraining()
    {
        TimerTrainingMax = 5 + SlotManagerScript.CraftRecipeMainItem.GetPartCount * 3;
        TimerTrainingCurrent = TimerTrainingMax;
        TimerTrainingCurrentView = TimerTrainingMax;
        TimerTrainingText.enabled = true;
        IsDoAnimImageTimerTraining = true;
        TimerTrainingPS.enableEmission = true;
        InvokeRepeating("DoTimerTrainingInvoke", 0, 1);
    }
    /// <summary>
    /// Stops the countdown and sets the refill step so the fill image climbs back to full over 20
    /// UpdatePlayer ticks, about one second. Example: max 17, view at 7 gives (17 - 7) / 20 = 0.5
    /// per tick.
    /// </summary>
    public void AbortTimerTraining()
    {
        IsDoAnimImageTimerTraining = false;
        TimerTrainingCurrentViewFactor = (TimerTrainingMax - TimerTrainingCurrentView) / 20f;
        TimerTrainingPS.enableEmission = false;
        CancelInvoke("DoTimerTrainingInvoke");
    }
    /// <summary>
    /// Shows the current number before decrementing, so a 17 second timer displays 17 down to 1.
    /// The call after reaching 0 hides the text, calls TrainingRemoveNotCorrectSlots and cancels
    /// the repeat. Paused calls change nothing, and outside training the call returns without
    /// cancelling the repeat.
    /// </summary>
    void DoTimerTrainingInvoke()
    {
        if (!IsTraining) return;
        if (TimerTrainingCurrent > 0)
        {
            if (!IsGamePaused)
            {
                TimerTrainingText.text = TimerTrainingCurrent.ToString();
                TimerTrainingCurrent -= 1;
            }
        }
        else
        {
            TimerTrainingText.enabled = false;
            TimerTrainingCurrent = 0;
            TimerTrainingPS.enableEmission = false;
            SlotManagerScript.TrainingRemoveNotCorrectSlots();
            CancelInvoke("DoTimerTrainingInvoke");
        }
    }

    
    /// <summary>
    /// Multiplier on the per-tick HP and MP change in UpdatePlayer; DoSlowDegen keeps it between
    /// 0.1 and 1.
    /// </summary>
    public float SlowDegenFactor = 1;
    public float DefaultPlayerSpeed = 1;
    public bool IsDoSlowDegen;
    float tempSlowDegen;

    /// <summary>
    /// Called every 0.03 s from Start. While IsDoSlowDegen is set the factor falls by 0.05 per call
    /// to a floor of 0.1; otherwise it climbs by 0.05 to a cap of 1, so from 0.1 it takes 18 calls,
    /// about 0.54 s, to return to full rate.
    /// </summary>
    public void DoSlowDegen()
    {
        if (IsDoSlowDegen)
        {
            tempSlowDegen = SlowDegenFactor;
            if (tempSlowDegen > 0.1f) tempSlowDegen -= 0.05f;
            if (tempSlowDegen < 0.1f) tempSlowDegen = 0.1f;
            SlowDegenFactor = tempSlowDegen;
        }
        else
        {
            tempSlowDegen = SlowDegenFactor;
            if (tempSlowDegen < 1) tempSlowDegen += 0.05f;
            if (tempSlowDegen > 1) tempSlowDegen = 1f;
            SlowDegenFactor = tempSlowDegen;
        }
    }


    //test
    public int TestVal1 = 2000;
    public int TestVal2 = 3000;

    //player
    public GameObject[] GaObPlayerEffects;
    /// <summary>
    /// One PlayerEffect per slot 0 to 13. UpdatePlayer reads slots 1 and 6 for invisibility, 7 for
    /// haste speed, 8 for doubled score, 9 for regen without degen, and 2 to 5 and 10 to 12 for
    /// degen multipliers.
    /// </summary>
    PlayerEffect[] _playerEffectsScripts;

    string xMaxInARow;
    /// <summary>
    /// Best streak of the session; the Streak setter raises it whenever the new streak is higher.
    /// </summary>
    public int MaxInARow {
        get { return Convert.ToInt32(B64X.Decode(xMaxInARow)); }
        set { xMaxInARow = B64X.Encode(value.ToString()); }
    }

    string xGameTime;
    /// <summary>
    /// Reset by InitNewGame and read by the bounty effect in whole minutes (GameTime / 60).
    /// </summary>
    public int GameTime {
        get { return Convert.ToInt32(B64X.Decode(xGameTime)); }
        set { xGameTime = B64X.Encode(value.ToString()); }
    }

    public Animator[] AnimatorsForSpeed;
    public SlotManager SlotManagerScript;

    string xRegenMangoInInv;
    /// <summary>
    /// HP regen per tick from mangoes in the inventory, set by InitNewGame and added to HpRegen on
    /// every tick. An empty or null decoded string reads as 0 instead of being parsed.
    /// </summary>
    public float RegenMangoInInv {
        get
        {
            var s = B64X.Decode(xRegenMangoInInv);
            return !String.IsNullOrEmpty(s) ? Convert.ToSingle(s) : 0;
        }
        set { xRegenMangoInInv = B64X.Encode(value.ToString()); }
    }


    //HP and MP
    public Animator HpGlowAnimator;
    public Animator MpGlowAnimator;
    public Text TextHPcurrent;
    public Text TextHPmax;
    public Text TextHPregen;
    public Text TextMPcurrent;
    public Text TextMPmax;
    public Text TextMPregen;
    public Text TextMoneyInGame;

    /// <summary>
    /// Set only by InitNewGame. The HP and MP setters clamp to these and divide by them for the bar
    /// fill, so a new game must set them before HP and MP are written.
    /// </summary>
    private float maxHP;
    private float maxMP;

    /// <summary>
    /// Bonuses from passive inventory items, summed in InitNewGame; PassiveItemSpeed is only read
    /// here, when UpdatePlayer computes PlayerSpeed.
    /// </summary>
    public int PassiveItemHP;
    public int PassiveItemMP;
    public float PassiveItemRegenHP;
    public float PassiveItemSpeed;

    /// <summary>
    /// Raw backing values; writing them directly skips the clamping and the UI refresh done by the
    /// HP and MP setters.
    /// </summary>
    public float _hp;
    public float _mp;

    string xBonusGoldForSkill1;
    /// <summary>
    /// Extra coins DoAddToScore adds on each score when Skill1 is above 0.
    /// </summary>
    public int BonusGoldForSkill1
    {
        get { return Convert.ToInt32(B64X.Decode(xBonusGoldForSkill1)); }
        set { xBonusGoldForSkill1 = B64X.Encode(value.ToString()); }
    }

    /// <summary>
    /// Growth of the difficulty step; AddDifficultyLevel raises it by 0.01 per call and
    /// ClearDifficultyLevel zeroes it.
    /// </summary>
    public float DifficultyLevelFactor;
    string xDifficultyLevel;
    /// <summary>
    /// Drives the per-tick degen in UpdatePlayer and the score and coins in DoAddToScore. Stored
    /// encoded; an empty decoded string reads as 0.
    /// </summary>
    public float DifficultyLevel
    {
        get
        {
            var s = B64X.Decode(xDifficultyLevel);
            return !String.IsNullOrEmpty(s) ? Convert.ToSingle (s) : 0;
        }
        set { xDifficultyLevel = B64X.Encode(value.ToString()); }
    }
    /// <summary>
    /// Each call adds the current factor plus 1, then grows the factor, so the steps are 1, 1.01,
    /// 1.02 and so on. Example: three calls from 0 with factor 0 give 3.03.
    /// </summary>
    public void AddDifficultyLevel()
    {
        DifficultyLevel += DifficultyLevelFactor + 1;
        DifficultyLevelFactor += 0.01f;
        Debug.Log(DifficultyLevel);
    }
    /// <summary>
    /// Resets difficulty to half the user's level, e.g. level 10 gives 5, and restarts the step
    /// growth.
    /// </summary>
    public void ClearDifficultyLevel()
    {
        DifficultyLevel = SlotManagerScript.UserDataManagerScript.CurrentLvl * 0.5f;
        DifficultyLevelFactor = 0;
    }

    public void InitNewGame()
    {
        AdsImageClicked = 0;
        AdsImageShowed = 0;
        AdsVideoFinished = 0;
        AdsVideoShowed = 0;

        // Both are reset for training and real games; in training the Created setter also resets
        // the training streak text.
        Created = 0;
        GameTime = 0;

        ItemEffectSalvePs.Stop();
        ItemEffectTangoPs.Stop();
        ItemEffectClarityPs.Stop();
        ItemEffectBottleHpPs.Stop();
        ItemEffectBottleMpPs.Stop();
        ItemEffectAegis.Stop();

        ItemEffectGlowHpAlcAnimator.Play("ItemGlowAlcIdle");
        ItemEffectGlowMpAlcAnimator.Play("ItemGlowAlcIdle");

        // Clears every effect slot left from the previous game before the currency effect may be
        // started again below.
        RemoveAllPlayerEffect();

        if (!IsTraining) {//реально игровая сессия

            // Bottle and mango state come from the stash and inventory before max HP and MP are
            // computed.
            SlotManagerScript.IsExistBottleInStash = SlotManagerScript.CheckExistBottleInStash();
            RegenMangoInInv = SlotManagerScript.GetRegenMangoInInv();

            if (!IsGameOffline) {//играем в онлайн, смотрим на пассивные предметы из инвентаря и считаем хп и мп
                // PassiveItemHP, PassiveItemMP and PassiveItemRegenHP are added to here; DoAbortGame
                // zeroes them at the end of each game, so a new game starts from the items alone.
                for (int i = SlotManagerScript.SlotsInvScripts.Count(a => true) - 1; i >= 0; i--) {
                    // Item ids 150, 69, 70 and 71 add fixed HP, MP and regen. Example: one item
                    // 150 and one item 70 give +76 HP and +52 + 250 = 302 MP.
                    if (SlotManagerScript.SlotsInvScripts[i].ItemInSlotId == 150) {
                        PassiveItemHP += 76;
                        PassiveItemMP += 52;
                    }
                    if (SlotManagerScript.SlotsInvScripts[i].ItemInSlotId == 69) {
                        PassiveItemHP += 95;
                        PassiveItemMP += 65;
                        PassiveItemRegenHP += 0.2f;
                    }
                    if (SlotManagerScript.SlotsInvScripts[i].ItemInSlotId == 70) {
                        PassiveItemMP += 250;
                    }
                    if (SlotManagerScript.SlotsInvScripts[i].ItemInSlotId == 71) {
                        PassiveItemHP += 95;
                        PassiveItemMP += 315;
                        PassiveItemRegenHP = 0.2f;
                    }
                }
                // Example: level 5, Skill0 3 and +76 HP from items gives 400 + 11 * 19 + 76 = 685
                // max HP.
                maxHP = DEFAULT_HP + (SlotManagerScript.UserDataManagerScript.Skill0 *2 + SlotManagerScript.UserDataManagerScript.CurrentLvl) * HP_PLUS + PassiveItemHP;
                maxMP = DEFAULT_MP + (SlotManagerScript.UserDataManagerScript.Skill0 * 2 + SlotManagerScript.UserDataManagerScript.CurrentLvl) * MP_PLUS + PassiveItemMP;
            }
            else {// играем в оффлайн
                // Offline play reloads local user data and scales max HP and MP by level times 3
                // only, without Skill0 or items. Example: level 4 gives 400 + 12 * 19 = 628 HP.
                ScoreTxt.text = "0";
                SlotManagerScript.UserDataManagerScript.LoadUserDataFromLocal();
                maxHP = DEFAULT_HP + (SlotManagerScript.UserDataManagerScript.CurrentLvl * 3) * HP_PLUS;
                maxMP = DEFAULT_MP + (SlotManagerScript.UserDataManagerScript.CurrentLvl * 3) * MP_PLUS;
               
            }
            // maxHP and maxMP are set first so the setters clamp to the new maximum and fill the
            // bars to 100 percent.
            HP = maxHP;
            MP = maxMP;
            TextHPmax.text = " / " + (int)maxHP;
            TextMPmax.text = " / " + (int)maxMP;
            TextHPregen.text = null;
            TextMPregen.text = null;
             // Displayed counters are zeroed with the real values, so the counting animation in
             // UpdatePlayer does not run down from the previous game's total.
             _currentScoreV = 0;
             _currentMoneyV = 0;
            CurrentScore = 0;
            CurrentMoney = 0;
            TextMoneyInGame.text = "0";
            DifficultyLevel = SlotManagerScript.UserDataManagerScript.GetDifficulty();

            // Effect id 778 starts slot 13, which DoAddToScore also uses for its coin animation.
            if (SlotManagerScript.UserDataManagerScript.Skill1 > 0) AddPlayerEffect(778); // +CURRENCY
            SlotManagerScript.MainMenuScript.BtnSkill4Obj.SetActive(SlotManagerScript.UserDataManagerScript.Skill4 > 0);
            if (SlotManagerScript.UserDataManagerScript.Cheeses > 0) {
                SlotManagerScript.MainMenuScript.BtnCheeseObj.SetActive(true);
                SlotManagerScript.MainMenuScript.BtnCheeseCountText.text = SlotManagerScript.UserDataManagerScript.Cheeses.ToString();
            }
            else SlotManagerScript.MainMenuScript.BtnCheeseObj.SetActive(false);
            
            // Called last, after HP, MP, score and buttons are set up for the new game.
            SlotManagerScript.InitItemsInInv();
        }
        else TrainingErrors = 0;

    }

    /// <summary>
    /// Clears item particles and effects at the start of an aegis revival but leaves the aegis
    /// particle playing, then restarts the currency effect if Skill1 is owned.
    /// </summary>
    public void InitAegisReincBegin()
    {
        ItemEffectSalvePs.Stop();
        ItemEffectTangoPs.Stop();
        ItemEffectClarityPs.Stop();
        ItemEffectBottleHpPs.Stop();
        ItemEffectBottleMpPs.Stop();

        ItemEffectGlowHpAlcAnimator.Play("ItemGlowAlcIdle");
        ItemEffectGlowMpAlcAnimator.Play("ItemGlowAlcIdle");

        RemoveAllPlayerEffect();
        if (SlotManagerScript.UserDataManagerScript.Skill1 > 0) AddPlayerEffect(778); // +CURRENCY
    }

    /// <summary>
    /// Ends a revival: MomentaryAddHPorMP adds full maxHP and maxMP, which the setters clamp to
    /// full bars, and also puts the slow-degen ramp back to 0.1.
    /// </summary>
    public void InitAegisReincEnd()
    {
        if (SlotManagerScript.UserDataManagerScript.Skill1 > 0) AddPlayerEffect(778); // +CURRENCY
        MomentaryAddHPorMP((int)maxHP, (int)maxMP);
        ItemEffectGlowHpAnimator.Play("ItemGlowShow");
        ItemEffectGlowMpAnimator.Play("ItemGlowShow");
    }

    float _playerSpeed;
    /// <summary>
    /// Clamped to 0.75..3. Example: default 1 + haste 1.5 + Skill4 effect at Skill4 = 2 (1.0) gives
    /// 3.5, stored as 3.
    /// </summary>
    public float PlayerSpeed {
        get { return _playerSpeed; }
        set {
            if (value > 3) value = 3;
            else if (value < 0.75f) value = 0.75f;
            _playerSpeed = value;
        }
    }

    /// <summary>
    /// Last speed pushed to the animators, so UpdatePlayer only touches them when the speed
    /// changes.
    /// </summary>
    float lastSpeed;

    /// <summary>
    /// Per-tick rates recomputed each UpdatePlayer tick; the HP and MP setters read them to size
    /// the drop particles.
    /// </summary>
    public float HpRegen;
    public float MpRegen;
    public float HpDegen;
    public float MpDegen;

    /// <summary>
    /// Clamps to 0..maxHP, then updates the text, bar, scaled group, particle counts, bar-edge
    /// effect position, glow and drop particles in one write.
    /// </summary>
    public float HP {
        get { return _hp; }
        set {
            // Convert.ToInt32 rounds to the nearest integer, ties to even. The clamp tests this
            // rounded value, so a value between -0.5 and 0 is kept as is and shown as 0.
            var newVal = Convert.ToInt32(value);
            if (newVal < 0) {
                newVal = 0;
                value = 0;
            }
            else if (newVal > maxHP) {
                newVal = Convert.ToInt32(maxHP);
                value = maxHP;
            }
            _hp = value;
            TextHPcurrent.text = newVal.ToString();
            var percent = value / maxHP;
            
            // Particle count tracks the HP fraction in tenths: 300 of 600 HP gives 5, so 6 max
            // particles. The systems are updated only when that bucket changes.
            if (countParticlesHp != Convert.ToInt32(percent * 10)) {
                
                countParticlesHp = Convert.ToInt32(percent * 10);

                ItemEffectBottleHpPs.maxParticles = 1 + countParticlesHp;
                ItemEffectSalvePs.maxParticles = 1 + countParticlesHp;
                ItemEffectTangoPs.maxParticles = 1 + countParticlesHp;
            }

            ImagesBarsList[0].fillAmount = percent;

            ItemEffectHpGroupTransform.localScale = new Vector3(percent, 1, 1);
            // Maps HP 0..maxHP onto an x offset of -1.13..+1.13 around the bar centre. Example:
            // maxHP 600, HP 450 gives (450 - 300) * (1.13 / 300) = 0.565.
            var heightHpPart = maxHP/2f;
            var psBoundHp = (value - heightHpPart) * (1.13f / heightHpPart);
            if (value > 0) SlotManagerScript.TransformHPbarEffects.localPosition = new Vector3(psBoundHp - 0.0011318f, -0.8550012f);
            else SlotManagerScript.TransformHPbarEffects.localPosition = new Vector3(-1.1356f, -0.8550012f);

            // HP drop particles only play while MP is empty, matching UpdatePlayer, where HpDegen
            // is 0 while any MP remains.
            if (value < maxHP && value > 0 && MP <= 0)
            {
                HpGlowAnimator.SetBool("IsHide", false);
                var expectedHpVal = (HpRegen - HpDegen * SlowDegenFactor);
                // When the net change is negative, the drop emission is random up to 4.5 + |net *
                // 6|. Example: net -0.2 gives Random.Range(0, 5.7) drops and 6 restore particles.
                if ((HpRegen - HpDegen) < 0 && !isInviz && !IsRegenMPbeforeRecreate)
                {
                    //ставить 0 и 0 нельзя!
                    SlotManagerScript.PsHpDrop.emissionRate = UnityEngine.Random.Range(
                        0, (expectedHpVal >= 0 ? 0 : 4.5f) + Mathf.Abs(expectedHpVal*6));
                    SlotManagerScript.PsHpRes.emissionRate = (expectedHpVal >= 0 ? 0 : 5) + Mathf.Abs(expectedHpVal * 5);
                    SlotManagerScript.PsHpDrop.startSpeed =
                        UnityEngine.Random.Range(0,
                            expectedHpVal >= 0 ? 0 : Mathf.Abs(expectedHpVal * 0.05f));
                }
                else SlotManagerScript.PsHpDrop.emissionRate = SlotManagerScript.PsHpRes.emissionRate = 0;
            }
            else
            {
                // Glow shows whenever HP is strictly between 0 and max, even while MP still
                // shields HP.
                if (value < maxHP && value > 0) HpGlowAnimator.SetBool("IsHide", false);
                else HpGlowAnimator.SetBool("IsHide", true);
                SlotManagerScript.PsHpDrop.emissionRate = SlotManagerScript.PsHpRes.emissionRate = 0;
            }
        }
    }
    /// <summary>
    /// Mirrors the HP setter but uses 0..10 particles instead of 1..11, and its drop particles do
    /// not depend on HP.
    /// </summary>
    public float MP {
        get { return _mp; }
        set {
            var newVal = Convert.ToInt32(value);
            if (newVal < 0) {
                newVal = 0;
                value = 0;
            }
            else if (newVal > maxMP) {
                newVal = Convert.ToInt32(maxMP);
                value = maxMP;
            }
            _mp = value;
            TextMPcurrent.text = newVal.ToString();

            var percent = value / maxMP;
            ImagesBarsList[1].fillAmount =  percent;
            ItemEffectMpGroupTransform.localScale = new Vector3(percent, 1, 1);

            if (countParticlesMp != Convert.ToInt32(percent*10))
            {
                countParticlesMp = Convert.ToInt32(percent * 10);

                ItemEffectBottleMpPs.maxParticles = 0 + countParticlesMp;
                ItemEffectClarityPs.maxParticles = 0 + countParticlesMp;
            }

            var heightMpPart = maxMP / 2f;
            var psBoundMp = (value - heightMpPart) * (1.13f / heightMpPart);
            if (value > 0) SlotManagerScript.TransformMPbarEffects.localPosition = new Vector3(psBoundMp - 0.0011318f, -0.9687999f);
            else SlotManagerScript.TransformMPbarEffects.localPosition = new Vector3(-1.1356f, -0.9687999f);

            if (value < maxMP && value > 0)
            {
                MpGlowAnimator.SetBool("IsHide", false);
                var expectedMpVal = (MpRegen - MpDegen * SlowDegenFactor);
                // Unlike the HP setter, this tests the slowed net rate, so drops stop once the
                // regen from MpRegen outweighs MpDegen scaled by SlowDegenFactor.
                if (expectedMpVal < 0 && !isInviz && !IsRegenMPbeforeRecreate)
                {
                    //ставить 0 и 0 нельзя!
                    SlotManagerScript.PsMpDrop.emissionRate = UnityEngine.Random.Range(
                        0, (expectedMpVal >= 0 ? 0 : 3) + Mathf.Abs(expectedMpVal*5));
                    SlotManagerScript.PsMpRes.emissionRate = (expectedMpVal >= 0 ? 0 : 3) + Mathf.Abs(expectedMpVal * 4);
                    SlotManagerScript.PsMpDrop.startSpeed =
                        UnityEngine.Random.Range(0f,
                            expectedMpVal >= 0 ? 0 : Mathf.Abs(expectedMpVal * 0.05f));
                }
                else SlotManagerScript.PsMpDrop.emissionRate = SlotManagerScript.PsMpRes.emissionRate = 0;
            }
            else
            {
                MpGlowAnimator.SetBool("IsHide", true);
                SlotManagerScript.PsMpDrop.emissionRate = SlotManagerScript.PsMpRes.emissionRate = 0;
            }

        }
    }
    //for particles
    int countParticlesHp;
    /// <summary>
    /// Last particle bucket set by each setter; a change of bucket is the trigger for updating
    /// maxParticles.
    /// </summary>
    int countParticlesMp;
    public Transform ItemEffectHpGroupTransform;
    public Transform ItemEffectMpGroupTransform;
    public ParticleSystem ItemEffectTangoPs;
    public ParticleSystem ItemEffectClarityPs;
    public ParticleSystem ItemEffectSalvePs;
    public ParticleSystem ItemEffectFFPs;
    public ParticleSystem ItemEffectMangoPs;
    public ParticleSystem ItemEffectBottleHpPs;
    public ParticleSystem ItemEffectBottleMpPs;
    public ParticleSystem ItemEffectStickPs;
    public Animator ItemEffectGlowHpAnimator;
    public Animator ItemEffectGlowMpAnimator;

    public Animator ItemEffectGlowHpAlcAnimator;
    public Animator ItemEffectGlowMpAlcAnimator;

    public Animator ItemEffectGlowAegisAnimator;
    public ParticleSystem ItemEffectAegis;

    public float TestMP;
    public float TestMP2;

    //money
    string xCurrentMoney;
    /// <summary>
    /// True totals are stored encoded; _currentMoneyV and _currentScoreV are only the counting-up
    /// values shown on screen.
    /// </summary>
    public int CurrentMoney {
        get { return Convert.ToInt32(B64X.Decode(xCurrentMoney)); }
        set {
            xCurrentMoney = B64X.Encode(value.ToString());
        }
    }

    //score
    string xCurrentScore;
    public int CurrentScore {
        get { return Convert.ToInt32(B64X.Decode(xCurrentScore)); }
        set {
            xCurrentScore = B64X.Encode(value.ToString());
        }
    }

    /// <summary>
    /// While set, UpdatePlayer drains CurrentScore at a growing rate until it reaches 0, then
    /// clears this flag itself.
    /// </summary>
    public bool IsDoRemoveScore;
    float _removeScore;
    float _removeScoreFactor = 0.05f;
    public Text ScoreTxt;
    public Text ScoreTxtTraining;

    //bonus txt
    string _streak;
    /// <summary>
    /// The getter reads back the just-encoded value, so Streak inside the setter equals value. In
    /// training the setter only stores the number; otherwise it shows it clamped at 0 and raises
    /// MaxInARow.
    /// </summary>
    public int Streak {
        get { return Convert.ToInt32(B64X.Decode(_streak)); }
        set {
            _streak = B64X.Encode(value.ToString());
            if (!IsTraining)
            {
                StreakTxt.text = (value < 0 ? 0 : value).ToString();
                if (Streak > MaxInARow) MaxInARow = Streak;
            }
        }
    }
    /// <summary>
    /// Score multiplier that DoNewBonus sets to 1.7 and UpdateBonus lowers by BonusFactorTemp every
    /// 0.5 s to a floor of 0.5.
    /// </summary>
    public float BonusFactor;
    public float BonusFactorTemp;
    public Text StreakTxt;
    public Text StreakTxtTraining;

    //color for bonus text
    readonly Color _colorFlyScoreDD = new Color(0.5f, 0.5f, 1);
    /// <summary>
    /// Larger recipes decay more slowly. Example: 2 parts gives 1.2 / 15 = 0.08 per step, so 1.7
    /// falls to 0.5 in about 15 steps, roughly 7.5 seconds.
    /// </summary>
    public void DoNewBonus()
    {
        if (IsTraining) return;
        BonusFactor = 1.7f;
        BonusFactorTemp = 1.2f/
                          (SlotManagerScript.CraftRecipeMainItem.GetPartCount * 6 + 3f);
    }

    //local use
    public bool IsGamePaused;
    public bool IsGameResultPanelShow;
    /// <summary>
    /// Index 0 is the HP bar and index 1 the MP bar; the setters write their fill amounts.
    /// </summary>
    public Image[] ImagesBarsList;
    /// <summary>
    /// Seconds of aegis left, counted down by UpdateAegisTimer; UpdatePlayer revives the player at
    /// zero HP only while this is above 0.
    /// </summary>
    public int TimeHavingAegis;
    #endregion




    private void Start()
    {
        ItemEffectFFPs.Play();
        ItemEffectMangoPs.Play();
        // Replaces any inspector value; a GameObject named ManagerScripts with a SlotManager must
        // exist.
        SlotManagerScript = GameObject.Find("ManagerScripts").GetComponent<SlotManager>();
        InvokeRepeating("UpdatePlayer", 0, 0.05f);
        InvokeRepeating("UpdateBonus", 0, 0.5f);
        InvokeRepeating("DoSlowDegen", 0, 0.03f);
        // The size is fixed at 14 slots. Indices 0 to 13 are used by AddPlayerEffect. A slot with
        // no matching entry in GaObPlayerEffects stays null.
        _playerEffectsScripts = new PlayerEffect[14];
        // Slots are filled by matching index, so GaObPlayerEffects may hold at most 14 objects;
        // each object is deactivated until its effect starts.
        for (int i = 0; i < GaObPlayerEffects.Length; i++)
        {
            _playerEffectsScripts[i] = GaObPlayerEffects[i].GetComponent<PlayerEffect>();
            GaObPlayerEffects[i].SetActive(false);
        }
    }

    /// <summary>
    /// Runs every 0.5 s; in a step below 0.5 the value can dip under it for one call before the
    /// else branch sets it back to 0.5.
    /// </summary>
    void UpdateBonus()
    {
        if (IsTraining) return;
        if (!IsGamePaused)
        {
            if (BonusFactor > 0.5f) BonusFactor -= BonusFactorTemp;
            else BonusFactor = 0.5f;
        }
    }

    /// <summary>
    /// Score = (10 + 0.5 * difficulty) * 55 * BonusFactor * (1 + Streak / 100), truncated, plus the
    /// FF inventory bonus. Example: difficulty 10, factor 1.7, streak 20 gives 825 * 1.7 * 1.2 =
    /// 1683. Slot 8 doubles the stored score, while the flying text shows the base value with "x2".
    /// </summary>
    public void DoAddToScore()
    {
        if (IsTraining) return;
        var isPlayerEffectDD = _playerEffectsScripts[8].IsEffectActive;
        var scored =
            (int)
                ((10 + 0.5f * DifficultyLevel) * 55 * BonusFactor
                        *
                        (1 + Streak*0.01f))+ SlotManagerScript.GetBonusScoreFromFFInInv();
        // Random.Range with ints excludes 10, so the base is 5..9; difficulty 10 adds 1, giving
        // 6..10 coins.
        var randMoney = UnityEngine.Random.Range(5, 10);
        var money = (int)(randMoney + 0.1f*DifficultyLevel);
        CurrentScore += isPlayerEffectDD ? scored * 2 : scored;
        if (SlotManagerScript.UserDataManagerScript.Skill1 > 0)
        {
            CurrentMoney += money + BonusGoldForSkill1;
            // Index 13 is the currency effect slot, the same slot AddPlayerEffect(778) starts.
            _playerEffectsScripts[13].DoAddBonusCoin(); // Для монеток
            SlotManagerScript.DoFlyScore(isPlayerEffectDD ? scored + " x2" : scored.ToString(),
                money + " +" + BonusGoldForSkill1,
                isPlayerEffectDD ? _colorFlyScoreDD : Color.white);
        }
        else
        {
            CurrentMoney += money;
            SlotManagerScript.DoFlyScore(isPlayerEffectDD ? scored + " x2" : scored.ToString(),
                money.ToString(),
                isPlayerEffectDD ? _colorFlyScoreDD : Color.white);
        }
    }

    /// <summary>
    /// The first countdown step comes one second after the call, then one per second.
    /// </summary>
    public void SetAegis(int time)
    {
        if (IsTraining) return;
        TimeHavingAegis = time;
        InvokeRepeating("UpdateAegisTimer", 1, 1);
    }

    /// <summary>
    /// When the countdown ends without a revival in progress, effect 152 starts the regen slot 9,
    /// the aegis item is removed and the repeat stops.
    /// </summary>
    void UpdateAegisTimer()
    {
        if (IsTraining) return;
        if (TimeHavingAegis > 0) TimeHavingAegis--;
        else
        {
            if (!SlotManagerScript.IsDoReincAegis)
                AddPlayerEffect(152); // РЕГЕН
            SlotManagerScript.DeleteAEGISfromInv();
            print("AEGIS GONE (REGEN ADDED)");
            CancelInvoke("UpdateAegisTimer");
        }
    }

    /// <summary>
    /// Restores the starting drain speed so the next drain starts slowly again.
    /// </summary>
    public void SetDefaultRemoveScore()
    {
        if (IsTraining) return;
        _removeScoreFactor = 0.05f;
        _removeScore = 0f;
    }

    /// <summary>
    /// Runs every 0.05 s. It advances the cooldown and bonus-counter UI, then either animates the
    /// result panel and returns, or during play updates the training timer, cooldowns, score drain,
    /// counters, effects, speed, regen and the zero-HP outcome.
    /// </summary>
    void UpdatePlayer()
    {

        if (SlotManagerScript.MainMenuScript.TimerBonusItemCurrent > 0)
        {
            SlotManagerScript.MainMenuScript.TimerBonusItemCurrentView -= 0.05f;
            SlotManagerScript.MainMenuScript.UserPanelTimerBonusItemCooldownImage.fillAmount =
                SlotManagerScript.MainMenuScript.TimerBonusItemCurrentView /
                SlotManagerScript.MainMenuScript.TimerBonusItemMax;
        }

        // The counter climbs by a 17th of the gap each tick, at least 1. Example: a gap of 170
        // climbs 10 at first.
        if (SlotManagerScript.MainMenuScript.MessageShowBonusItemCountV <
            SlotManagerScript.RandomItemBonusCurrentCount)
        {
            var temp = (SlotManagerScript.RandomItemBonusCurrentCount -
                        SlotManagerScript.MainMenuScript.MessageShowBonusItemCountV)/17;
            SlotManagerScript.MainMenuScript.MessageShowBonusItemCountV += temp < 1 ? 1 : temp;
            SlotManagerScript.MainMenuScript.MessageShowBonusItemCountText.text =
                SlotManagerScript.MainMenuScript.MessageShowBonusItemCountV.ToString();
        }

        // While the result panel shows, only the totals are animated, and the early return stops
        // regen, degen and death checks.
        if (IsGameResultPanelShow)
        {
            if (_currentScoreV != CurrentScore)
            {
                if (_currentScoreV < CurrentScore)
                {
                    if (_currentScoreV + _tempScoreAdd > CurrentScore)
                    {
                        _currentScoreV = CurrentScore;
                        SlotManagerScript.MainMenuScript.PanelGameResultCurrentScoreText.text =
                            _currentScoreV.ToString();
                    }
                    else
                    {
                        // Each tick closes a fifth of the gap, at least 1, and snaps when the last
                        // step would overshoot. Example: 0 toward 1000 shows 200, 360, 488 and so
                        // on, ending with steps of 1.
                        _tempScoreAdd = (CurrentScore - _currentScoreV)/5;
                        if (_tempScoreAdd < 1) _tempScoreAdd = 1;
                        _currentScoreV += _tempScoreAdd;
                        SlotManagerScript.MainMenuScript.PanelGameResultCurrentScoreText.text =
                            _currentScoreV.ToString();
                    }
                }
                else
                {
                    if (_currentScoreV - _tempScoreAdd < CurrentScore)
                    {
                        _currentScoreV = CurrentScore;
                        SlotManagerScript.MainMenuScript.PanelGameResultCurrentScoreText.text =
                            _currentScoreV.ToString();
                    }
                    else
                    {
                        _tempScoreAdd = (_currentScoreV - CurrentScore)/5;
                        if (_tempScoreAdd < 1) _tempScoreAdd = 1;
                        _currentScoreV -= _tempScoreAdd;
                        SlotManagerScript.MainMenuScript.PanelGameResultCurrentScoreText.text =
                            _currentScoreV.ToString();
                    }
                }
            }
            if (_currentMoneyV != CurrentMoney)
            {
                if (_currentMoneyV < CurrentMoney)
                {
                    if (_currentMoneyV + _tempMoneyAdd > CurrentMoney)
                    {
                        _currentMoneyV = CurrentMoney;
                        SlotManagerScript.MainMenuScript.PanelGameResultCurrentMoneyText.text =
                            _currentMoneyV.ToString();
                    }
                    else
                    {
                        _tempMoneyAdd = (CurrentMoney - _currentMoneyV)/5;
                        if (_tempMoneyAdd < 1) _tempMoneyAdd = 1;
                        _currentMoneyV += _tempMoneyAdd;
                        SlotManagerScript.MainMenuScript.PanelGameResultCurrentMoneyText.text =
                            _currentMoneyV.ToString();
                    }
                }
                else
                {
                    if (_currentMoneyV - _tempMoneyAdd < CurrentMoney)
                    {
                        _currentMoneyV = CurrentMoney;
                        SlotManagerScript.MainMenuScript.PanelGameResultCurrentMoneyText.text =
                            _currentMoneyV.ToString();
                    }
                    else
                    {
                        _tempMoneyAdd = (_currentMoneyV - CurrentMoney)/5;
                        if (_tempMoneyAdd < 1) _tempMoneyAdd = 1;
                        _currentMoneyV -= _tempMoneyAdd;
                        SlotManagerScript.MainMenuScript.PanelGameResultCurrentMoneyText.text =
                            _currentMoneyV.ToString();
                    }
                }
            }
            return;
        }


        // All gameplay updates stop while paused or before SlotManager reports the game as
        // started; training returns after its timer is updated.
        if (!IsGamePaused && SlotManagerScript.IsStarted)
        {
            if (IsTraining)
            {
                if (IsDoAnimImageTimerTraining)
                {
                    if (TimerTrainingCurrentView > 0)
                    {
                        // A drop of 0.05 per 0.05 s tick makes the view track real seconds, and
                        // PosTime runs 0..1 over the countdown.
                        TimerTrainingCurrentView -= 0.05f;
                        TimerTrainingImage.fillAmount = TimerTrainingCurrentView / TimerTrainingMax;
                        TimerTrainingAnimator.SetFloat("PosTime", 1f - (TimerTrainingCurrentView / TimerTrainingMax));
                    }
                }
                else
                {
                    TimerTrainingCurrentView += TimerTrainingCurrentViewFactor;
                    TimerTrainingImage.fillAmount = TimerTrainingCurrentView / TimerTrainingMax;
                }

                return;
            }

            // Cooldown views fall by 0.05 per tick; 45 and 30 are the full cooldown seconds used
            // for Skill4 and cheese.
            if (CooldownCurrentSKILL4view > 0)
            {
                CooldownCurrentSKILL4view -= 0.05f;
                SlotManagerScript.MainMenuScript.BtnSkill4CooldownImage.fillAmount =
                    CooldownCurrentSKILL4view / 45;
            }
            if (CooldownCurrentCHEESEview > 0)
            {
                CooldownCurrentCHEESEview -= 0.05f;
                SlotManagerScript.MainMenuScript.BtnCheeseCooldownImage.fillAmount =
                    CooldownCurrentCHEESEview / 30;
            }

            // The drain amount builds up by the factor each tick; once above 1 its integer part is
            // subtracted and the factor rises by 0.05, so each later point comes sooner. Example:
            // the first point takes about 20 ticks and the next about 10.
            if (IsDoRemoveScore)
            {
                _removeScore += _removeScoreFactor;
                if (CurrentScore > 0 && _removeScore > 1)
                {
                    CurrentScore -= (int) _removeScore;
                    _removeScoreFactor += 0.05f;
                    _removeScore = 0;
                }
                if (CurrentScore <= 0)
                {
                    CurrentScore = 0;
                    SetDefaultRemoveScore();
                    IsDoRemoveScore = false;
                }
            }

            if (_currentScoreV != CurrentScore)
            {
                if (_currentScoreV < CurrentScore)
                {
                    if (_currentScoreV + _tempScoreAdd > CurrentScore)
                    {
                        _currentScoreV = CurrentScore;
                        ScoreTxt.text = _currentScoreV.ToString();
                    }
                    else
                    {
                        _tempScoreAdd = (CurrentScore - _currentScoreV)/5;
                        if (_tempScoreAdd < 1) _tempScoreAdd = 1;
                        _currentScoreV += _tempScoreAdd;
                        ScoreTxt.text = _currentScoreV.ToString();
                    }
                }
                else
                {
                    if (_currentScoreV - _tempScoreAdd < CurrentScore)
                    {
                        _currentScoreV = CurrentScore;
                        ScoreTxt.text = _currentScoreV.ToString();
                    }
                    else
                    {
                        _tempScoreAdd = (_currentScoreV - CurrentScore)/5;
                        if (_tempScoreAdd < 1) _tempScoreAdd = 1;
                        _currentScoreV -= _tempScoreAdd;
                        ScoreTxt.text = _currentScoreV.ToString();
                    }
                }
            }

            if (_currentMoneyV != CurrentMoney)
            {
                if (_currentMoneyV < CurrentMoney)
                {
                    if (_currentMoneyV + _tempMoneyAdd > CurrentMoney)
                    {
                        _currentMoneyV = CurrentMoney;
                        TextMoneyInGame.text = _currentMoneyV.ToString();
                    }
                    else
                    {
                        _tempMoneyAdd = (CurrentMoney - _currentMoneyV)/5;
                        if (_tempMoneyAdd < 1) _tempMoneyAdd = 1;
                        _currentMoneyV += _tempMoneyAdd;
                        TextMoneyInGame.text = _currentMoneyV.ToString();
                    }
                }
                else
                {
                    if (_currentMoneyV - _tempMoneyAdd < CurrentMoney)
                    {
                        _currentMoneyV = CurrentMoney;
                        TextMoneyInGame.text = _currentMoneyV.ToString();
                    }
                    else
                    {
                        _tempMoneyAdd = (_currentMoneyV - CurrentMoney)/5;
                        if (_tempMoneyAdd < 1) _tempMoneyAdd = 1;
                        _currentMoneyV -= _tempMoneyAdd;
                        TextMoneyInGame.text = _currentMoneyV.ToString();
                    }
                }
            }

            //fast effects
            isInviz = _playerEffectsScripts[1].IsEffectActive || _playerEffectsScripts[6].IsEffectActive;
            tempAddSpeed = 0;
            var tempHpRegen = 0f;
            var tempMpRegen = 0f;
            var degenHp = 0f;
            var degenMp = 0f;

            //for inviz
            if (_playerEffectsScripts[1].IsEffectActive) tempAddSpeed += 0.3f; //from smoke
            if (_playerEffectsScripts[7].IsEffectActive) tempAddSpeed += 1.5f; //from haste

            //for regen
            if (_playerEffectsScripts[9].IsEffectActive)
            {
                degenHp = 0;
                degenMp = 0;
                tempMpRegen += _playerEffectsScripts[9].AddMpRegen;
                tempHpRegen += _playerEffectsScripts[9].AddHpRegen;
                if (MP >= maxMP && HP >= maxHP)
                {
                    _playerEffectsScripts[9].StopPlayerEffect();
                }
            }
            else
            {
                // Degen is 0.05 per difficulty point and grows faster above 50. Example:
                // difficulty 20 gives 1.0 per tick, difficulty 100 gives 5 * 2 = 10.
                degenHp = 0.05f*DifficultyLevel*(DifficultyLevel > 50 ? DifficultyLevel/50 : 1);
                degenMp = 0.05f*DifficultyLevel*(DifficultyLevel > 50 ? DifficultyLevel/50 : 1);

                // Multipliers stack: with slots 2 and 5 active, MP degen is 0.75 * 0.75 = 0.5625
                // of the base.
                if (_playerEffectsScripts[2].IsEffectActive)
                {
                    degenMp *= 0.75f;
                    tempMpRegen += _playerEffectsScripts[2].AddMpRegen;
                }
                if (_playerEffectsScripts[3].IsEffectActive)
                {
                    degenHp *= 0.75f;
                    tempHpRegen += _playerEffectsScripts[3].AddHpRegen;
                }
                if (_playerEffectsScripts[4].IsEffectActive)
                {
                    degenHp *= 0.75f;
                    tempHpRegen += _playerEffectsScripts[4].AddHpRegen;
                }
                if (_playerEffectsScripts[5].IsEffectActive)
                {
                    degenMp *= 0.75f;
                    degenHp *= 0.75f;
                    tempMpRegen += _playerEffectsScripts[5].AddMpRegen;
                    tempHpRegen += _playerEffectsScripts[5].AddHpRegen;
                }
                if (_playerEffectsScripts[10].IsEffectActive)
                {
                    degenMp *= 0.65f;
                    degenHp *= 0.65f;
                    tempHpRegen += _playerEffectsScripts[10].AddHpRegen;
                }
                if (_playerEffectsScripts[11].IsEffectActive)
                {
                    // Slot 11 helps more at low health: at or below 20 percent HP, degen drops to
                    // 0.2 and a fixed 0.75 HP per tick is added.
                    if ((HP/maxHP) > 0.2f)
                    {
                        degenMp *= 0.55f;
                        degenHp *= 0.55f;
                        tempHpRegen += _playerEffectsScripts[11].AddHpRegen;
                    }
                    else
                    {
                        degenMp *= 0.2f;
                        degenHp *= 0.2f;
                        tempHpRegen += 0.75f;
                    }
                }
                if (_playerEffectsScripts[12].IsEffectActive)
                {
                    degenMp *= 0.75f;
                    degenHp *= 0.75f;

                    // Skill4 scales slot 12. Example: Skill4 = 2 gives 3 times its HP regen, 4 /
                    // 20 = 0.2 extra MP per tick and +1.0 speed.
                    tempHpRegen += (SlotManagerScript.UserDataManagerScript.Skill4+1) * _playerEffectsScripts[12].AddHpRegen;
                    tempMpRegen += Mathf.Pow(SlotManagerScript.UserDataManagerScript.Skill4, 2)/20 +
                                   _playerEffectsScripts[12].AddMpRegen;
                    tempAddSpeed += 0.4f + SlotManagerScript.UserDataManagerScript.Skill4 * 0.3f;
                }
            }
            //for speed
            PlayerSpeed = DefaultPlayerSpeed + tempAddSpeed + PassiveItemSpeed;
            if (PlayerSpeed != lastSpeed)
            {
                foreach (var anim in AnimatorsForSpeed)
                    anim.speed = PlayerSpeed*1.5f;
                lastSpeed = PlayerSpeed;
            }

            //default
            HpRegen = HPregenDefaultStart + tempHpRegen + RegenMangoInInv + PassiveItemRegenHP +
                      HPregenDefault*(SlotManagerScript.UserDataManagerScript.CurrentLvl + SlotManagerScript.UserDataManagerScript.Skill0 * 2);
            MpRegen = MPregenDefaultStart + tempMpRegen + MPregenDefault*(SlotManagerScript.UserDataManagerScript.CurrentLvl + SlotManagerScript.UserDataManagerScript.Skill0 * 2);
            // HP only degenerates once MP is empty and the player is visible. Each Skill2 point
            // cuts it by 4 percent: Skill2 = 5 leaves 80 percent.
            HpDegen = MP > 0 ||isInviz ? 0 : SlotManagerScript.UserDataManagerScript.Skill2 > 0 ? (degenHp*(1-0.04f*SlotManagerScript.UserDataManagerScript.Skill2)) :  degenHp;
            MpDegen = isInviz ? 0 : degenMp;

            //nav
            HpRegen += SlotManagerScript.UserDataManagerScript.Skill2*0.1f;
            MpRegen += SlotManagerScript.UserDataManagerScript.Skill3*0.15f;

            //add
            var toolHp = HpRegen - HpDegen;
            var toolMp = MpRegen - MpDegen;
            // While this flag is on, MP rises by the fixed part set by IsRegenMPbeforeRecreate
            // instead of by regen minus degen.
            if (IsRegenMPbeforeRecreate)
            {
                MP += _regenMPpart;
            }
            else
            {
                MP += (MpRegen - MpDegen) * SlowDegenFactor;
            }


            // HP changes only while above 0. At 0 the game either starts a revival or ends;
            // IsDoReincAegis or IsGamePaused then keeps later ticks from scheduling it again.
            if (HP > 0) HP += (HpRegen - HpDegen) * SlowDegenFactor;
            else
            {
                if (TimeHavingAegis > 0 && !SlotManagerScript.IsDoReincAegis)
                {
                    CancelInvoke("UpdateAegisTimer");
                    SlotManagerScript.IsDoReincAegis = true;
                    ItemEffectAegis.Play();
                    ItemEffectGlowAegisAnimator.Play("ItemAegisShow");
                    // The revival sound comes after 2.5 s and the refill after 4 s; the aegis
                    // timer is cancelled first so it cannot also grant regen.
                    Invoke("InvokePlayReincAegisSound", 2.5f);
                    Invoke("InvokeDoReincAegis", 4f);
                }
                else
                {
                    if (!SlotManagerScript.IsDoReincAegis)
                    {
                        // Pausing stops the gameplay branch of UpdatePlayer, and the result panel
                        // follows 4 s later.
                        IsGamePaused = true;
                        SlotManagerScript.SoundsPlayScript.AudiogameOverPanel.Play();
                        SlotManagerScript.SoundsPlayScript.PlaySelectedMusic(SoundsPlay.MusicStatus.Menu, 4f);
                        Invoke("InvokeDoBeforeEndGame", 4f);
                    }
                }
            }

            // Shows the per-second net change (per tick * 20) to one decimal, hidden when the bar
            // is full or empty.
            TextHPregen.text = HP >= maxHP || HP <= 0 ? null : (toolHp*20).ToString("n1");
            TextMPregen.text = MP >= maxMP || MP <= 0 || IsRegenMPbeforeRecreate ? null : (toolMp*20).ToString("n1");

            // Music only escalates, since each branch requires the current status to be lower than
            // the target. Half HP or more with MP under a quarter gives GameMiddle, and HP under
            // half gives GameHard.
            if (HP/maxHP >= 0.5f && (MP/maxMP < 0.25f))
            {
                if (SlotManagerScript.SoundsPlayScript.CurrentMusicStatusInGame <
                    SoundsPlay.MusicStatus.GameMiddle)
                {
                    Debug.Log("мп < 1/4 (GameMiddle)");
                    SlotManagerScript.SoundsPlayScript.PlaySelectedMusic(SoundsPlay.MusicStatus.GameMiddle, 2f);
                    SlotManagerScript.SoundsPlayScript.CurrentMusicStatusInGame =
                        SoundsPlay.MusicStatus.GameMiddle;
                }
            }
            else if (HP/maxHP < 0.5f && (SlotManagerScript.SoundsPlayScript.CurrentMusicStatusInGame <
                                         SoundsPlay.MusicStatus.GameHard))
            {
                Debug.Log("хп < 1/2 (GameHard)");
                SlotManagerScript.SoundsPlayScript.PlaySelectedMusic(SoundsPlay.MusicStatus.GameHard, 2f);
                SlotManagerScript.SoundsPlayScript.CurrentMusicStatusInGame = SoundsPlay.MusicStatus.GameHard;
            }

        }
    }

    #region Reincarnation block

    public void InvokePlayReincAegisSound()
    {
        SlotManagerScript.SoundsPlayScript.AudioReincarnate.Play();
    }


    //do reincarnate with aegis
    public void InvokeDoReincAegis()
    {
        // Acts only if the revival is still marked in progress, refilling HP and MP before the
        // aegis item, timer and flag are cleared.
        if (SlotManagerScript.IsDoReincAegis)
        {
            print("AEGIS USED");
            InitAegisReincEnd();
            SlotManagerScript.DeleteAEGISfromInv();
            TimeHavingAegis = 0;
            CancelInvoke("UpdateAegisTimer");
            SlotManagerScript.IsDoReincAegis = false;
        }
    }

    //show result panel without reincarnation
    public void InvokeDoBeforeEndGame()
    {
        // Scheduled by UpdatePlayer 4 s after HP hits 0 without an aegis.
        SlotManagerScript.MainMenuScript.DoBeforeEndGame();
    }

    #endregion


    //HP and MP reincarnation
    public void MomentaryAddHPorMP(int hp = 0, int mp = 0)
    {
        // Adds through the setters, so the result is clamped to the maxima. The degen factor drops
        // to 0.1 and DoSlowDegen ramps it back to 1 in about half a second. Ignored in training.
        if (IsTraining) return;
        HP += hp;
        MP += mp;
        SlowDegenFactor = 0.1f;
        IsDoSlowDegen = false;

    }

    /// <summary>
    /// Maps an item id to an effect slot and its visuals. Ids 30, 145, 153, 29 and 70 act at once
    /// and use no slot, and an unknown id does nothing. Position is used only by smoke, mini smoke
    /// and bounty.
    /// </summary>
    public void AddPlayerEffect(int idEffect, Vector3 position = default(Vector3))
    {
        int effectIndex = -1;
        switch (idEffect)
        {
            case 25:// smoke
                effectIndex = 0;
                SlotManagerScript.MovePsDustToTransform(position);
                SlotManagerScript.PsDust.gameObject.SetActive(true);
                SlotManagerScript.PsDust.Play();
                SlotManagerScript.IsDusted = true;
                SlotManagerScript.SetPsDustsOnSlotRecipe();
                break;
            case 27:// mini smoke
                effectIndex = 1;
                SlotManagerScript.MovePsSmokeToTransform(position);
                SlotManagerScript.PsSmoke.gameObject.SetActive(true);
                SlotManagerScript.PsSmoke.playbackSpeed = 1f;
                SlotManagerScript.PsSmoke.Play();
                break;
            case 24:// cli
                effectIndex = 2;
                // Restarting a playing particle system makes a repeated use replay the effect from
                // the start.
                if (ItemEffectClarityPs.isPlaying) ItemEffectClarityPs.Stop();
                ItemEffectClarityPs.Play();
                break;
            case 26:// tango
                if (ItemEffectTangoPs.isPlaying) ItemEffectTangoPs.Stop();
                ItemEffectTangoPs.Play();
                effectIndex = 3;
                break;
            case 28:// salve
                if (ItemEffectSalvePs.isPlaying) ItemEffectSalvePs.Stop();
                ItemEffectSalvePs.Play();
                effectIndex = 4;
                break;
            case 30:// mango
                MomentaryAddHPorMP(mp: 120);
                ItemEffectMangoPs.Play();
                break;
            case 143:// bottle
                if (ItemEffectBottleHpPs.isPlaying) ItemEffectBottleHpPs.Stop();
                ItemEffectBottleHpPs.Play();
                if (ItemEffectBottleMpPs.isPlaying) ItemEffectBottleMpPs.Stop();
                ItemEffectBottleMpPs.Play();
                effectIndex = 5;
                break;
            case 149:// inviz
                effectIndex = 6;
                if (!SlotManagerScript.ImageInvizAnimator.GetBool("isShow")) SlotManagerScript.ImageInvizAnimator.SetBool("isShow", true);
                break;
            case 147:// haste
                effectIndex = 7;
                if (!SlotManagerScript.FseHasteAnimator.GetBool("isShow")) SlotManagerScript.FseHasteAnimator.SetBool("isShow", true);
                break;
            case 151:// DD
                effectIndex = 8;
                if (!SlotManagerScript.fseDDAnimator.GetBool("isShow")) SlotManagerScript.fseDDAnimator.SetBool("isShow", true);
                break;
            case 152:// aegis
                effectIndex = 9;
                break;
            case 145:// bounty
                // Uses whole minutes. Example: GameTime 185 gives 3 minutes, score 50 + 5 * 3 *
                // 150 = 2300, and money 56 with Skill1 0 or 50 + 2 * 3 * 4 = 74 with Skill1 2.
                var bountyScore =  50 + 5 * (GameTime / 60) * 150;
                var bountyMoney = 50 + 2 * (GameTime / 60) * (SlotManagerScript.UserDataManagerScript.Skill1 < 1 ? 1 : SlotManagerScript.UserDataManagerScript.Skill1 + 2);
                CurrentScore += bountyScore;
                CurrentMoney += bountyMoney;
                SlotManagerScript.DoFlyScoreBounty(position, bountyMoney.ToString());
                break;
            case 153://spark
                MomentaryAddHPorMP(75, 0);
                ItemEffectFFPs.Play();
                break;
            case 29://ss
                MomentaryAddHPorMP(2500, 1000);
                ItemEffectFFPs.Play();
                ItemEffectMangoPs.Play();
                break;
            case 69:// b hp
                MomentaryAddHPorMP(hp: 250);
                effectIndex = 10;
                ItemEffectGlowHpAnimator.Play("ItemGlowShow");
                break;
            case 70:// b mp
                MomentaryAddHPorMP(mp: 135);
                ItemEffectGlowMpAnimator.Play("ItemGlowShow");
                break;
            case 71:// b full
                MomentaryAddHPorMP(hp: 250, mp: 160);
                effectIndex = 11;
                ItemEffectGlowHpAnimator.Play("ItemGlowShow");
                ItemEffectGlowMpAnimator.Play("ItemGlowShow");
                break;
            case 777:
                
                ItemEffectGlowHpAlcAnimator.Play("ItemGlowAlcShow"); 
                ItemEffectGlowMpAlcAnimator.Play("ItemGlowAlcShow"); 
                
                effectIndex = 12;
                break;
            case 778:
                // The currency effect slot, the same one DoAddToScore uses.
                effectIndex = 13;
                break;
        }
        // Slot effects start last, after the id-specific visuals have been set.
        if (effectIndex != -1) _playerEffectsScripts[effectIndex].StartPlayerEffect();

    }

    /// <summary>
    /// Calls StopPlayerEffect on all 14 slots, so every slot must have been filled from
    /// GaObPlayerEffects in Start.
    /// </summary>
    public void RemoveAllPlayerEffect()
    {
        foreach (var item in _playerEffectsScripts)
        {
            item.StopPlayerEffect();
        }
    }

    /// <summary>
    /// Undoes the visuals that AddPlayerEffect set for the same id; ids with no such visuals fall
    /// through and do nothing.
    /// </summary>
    public void StopedPlayerEffect(int idEffect)
    {
        switch (idEffect)
        {
            case 25:// smoke
                SlotManagerScript.SetPsDustsOffSlotRecipe();
                break;
            case 27:// mini smoke
                // Speeds the remaining smoke up to 4x, against the 1x set when the effect starts.
                SlotManagerScript.PsSmoke.playbackSpeed = 4;
                break;
            case 149:// inviz
                if (SlotManagerScript.ImageInvizAnimator.GetBool("isShow")) SlotManagerScript.ImageInvizAnimator.SetBool("isShow", false);
                break;
            case 147:// haste
                if (SlotManagerScript.FseHasteAnimator.GetBool("isShow")) SlotManagerScript.FseHasteAnimator.SetBool("isShow", false);
                break;
            case 151:// DD
                if (SlotManagerScript.fseDDAnimator.GetBool("isShow")) SlotManagerScript.fseDDAnimator.SetBool("isShow", false);
                break;
        }
    }

    /// <summary>
    /// Computes the stats shown in the user panel from inventory and skills alone, without effects
    /// or difficulty degen, using the same item table and formulas as InitNewGame and UpdatePlayer.
    /// </summary>
    public void GetStatsHpMpForUserPanel()
    {
        var countMango = 0;
        var tempRegenMango = 0f;
        var hpRegenBasic = 0f;
        var tempPlusHpStick = 0;
        var tempPlusMpStick = 0;
        for (int i = SlotManagerScript.SlotsInvScripts.Count(a => true) - 1; i >= 0; i--)
        {
            if (SlotManagerScript.SlotsInvScripts[i].ItemInSlotId == 30)
            {
                countMango += SlotManagerScript.SlotsInvScripts[i].ItemInSlotCount;
            }
            if (SlotManagerScript.SlotsInvScripts[i].ItemInSlotId == 150)
            {
                tempPlusHpStick += 76;
                tempPlusMpStick += 52;
            }
            if (SlotManagerScript.SlotsInvScripts[i].ItemInSlotId == 69)
            {
                tempPlusHpStick += 95;
                tempPlusMpStick += 65;
                hpRegenBasic += 0.2f;
            }
            if (SlotManagerScript.SlotsInvScripts[i].ItemInSlotId == 70)
            {
                tempPlusMpStick += 250;
            }
            if (SlotManagerScript.SlotsInvScripts[i].ItemInSlotId == 71)
            {
                tempPlusHpStick += 95;
                tempPlusMpStick += 315;
                hpRegenBasic = 0.2f;
            }
        }

        // Each further mango counts 95 percent of the one before. Example: 3 mangoes give (1 +
        // 0.95 + 0.9025) / 20 = 0.1426 HP per tick.
        float temp = 1;
        for (int i = 0; i < countMango; i++)
        {
            tempRegenMango += temp;
            temp *= 0.95f;
        }
        tempRegenMango = (tempRegenMango)/20;

        var hpRegen = HPregenDefaultStart + tempRegenMango + hpRegenBasic + HPregenDefault*(SlotManagerScript.UserDataManagerScript.CurrentLvl + SlotManagerScript.UserDataManagerScript.Skill0 * 2) + SlotManagerScript.UserDataManagerScript.Skill2*0.1f;
        // Skill3 is weighted 0.15, as in UpdatePlayer, so this panel shows the in-game MP regen.
        var mpRegen = MPregenDefaultStart + MPregenDefault * (SlotManagerScript.UserDataManagerScript.CurrentLvl + SlotManagerScript.UserDataManagerScript.Skill0 * 2) + SlotManagerScript.UserDataManagerScript.Skill3 * 0.15f;

        SlotManagerScript.MainMenuScript.UserPanelTextRegenHp.text = (hpRegen*20).ToString("n1");
        SlotManagerScript.MainMenuScript.UserPanelTextRegenMp.text = (mpRegen*20).ToString("n1");

        var hpDefault = DEFAULT_HP + (SlotManagerScript.UserDataManagerScript.Skill0 * 2 + SlotManagerScript.UserDataManagerScript.CurrentLvl) * HP_PLUS + tempPlusHpStick;
        var mpDefault = DEFAULT_MP + (SlotManagerScript.UserDataManagerScript.Skill0 * 2 + SlotManagerScript.UserDataManagerScript.CurrentLvl) * MP_PLUS + tempPlusMpStick;
        // Shows the maximum as both current and max, e.g. "609 / 609".
        SlotManagerScript.MainMenuScript.UserPanelTextMaxHp.text = string.Format("{0} / {0}", hpDefault);
        SlotManagerScript.MainMenuScript.UserPanelTextMaxMp.text = string.Format("{0} / {0}", mpDefault);
    }

    public void CheckAndStopSmoke()
    {
        // Slot 1 is the mini smoke started by id 27; only an active effect is stopped.
        if(_playerEffectsScripts[1].IsEffectActive) _playerEffectsScripts[1].StopPlayerEffect();
    }

    public void CheckAndStopInviz()
    {
        // Slot 6 is the invisibility effect started by id 149.
        if (_playerEffectsScripts[6].IsEffectActive) _playerEffectsScripts[6].StopPlayerEffect();
    }

    /// <summary>
    /// On-screen counter values and their last step, which UpdatePlayer uses to snap the counter
    /// when the next step would overshoot.
    /// </summary>
    int _currentMoneyV;
    int _tempMoneyAdd;
    int _currentScoreV;
    int _tempScoreAdd;

    //bonus item
    public float CooldownCurrentSKILL4view;
    public float CooldownCurrentCHEESEview;

    bool _isRegenMPbeforeRecreate;
    /// <summary>
    /// Setting it also sets the slow-degen ramp and the fixed MP step, from the MP missing at that
    /// moment. Example: maxMP 600, MP 150, speed 1 gives 50 per tick, enough to refill in 9 ticks.
    /// </summary>
    public bool IsRegenMPbeforeRecreate {
        get { return _isRegenMPbeforeRecreate; }
        set {
            _isRegenMPbeforeRecreate = value;
            IsDoSlowDegen = value;
            SlowDegenFactor = 0.1f;
            _regenMPpart = ((maxMP - MP)/9)*PlayerSpeed;
        }
    }
    float _regenMPpart;
    private float tempAddSpeed;
    /// <summary>
    /// Makes scoring, bonus, aegis and momentary heal methods return early and sends UpdatePlayer
    /// into its training timer branch.
    /// </summary>
    public bool IsTraining;
    /// <summary>
    /// Recomputed every gameplay tick from slots 1 and 6; the HP and MP setters read it to suppress
    /// drop particles.
    /// </summary>
    bool isInviz;
}
