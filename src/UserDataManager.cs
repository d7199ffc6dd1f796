/*
 * A Unity component that holds the player's profile (totals, ad counters, six inventory and six
 * stash slots, skill ranks and cheese counts) and drives the user panel that shows level,
 * experience and skill learning. Each value is kept in a private string written by B64X.Encode and
 * read back through B64X.Decode. CurrentUserData copies every one of them to or from a plain
 * UserData object, which ConvertUserDataJsonToStr turns into JSON. Start finds SlotManagerScript
 * and runs DoAddTotalScore every 0.05 s, moving the displayed score and money toward the stored
 * totals while the level is derived from TempScoreForAdd, a score that follows the displayed one.
 * Unspent points are level minus ranks: NewButtonLvlUp turns learning mode on, PressOnSkill spends
 * points, and CheckLevelUpCount updates the button and ends learning mode when none remain.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UserDataManager : MonoBehaviour
{
    /// <summary>
    /// Returned by PlayerNameNotNull in place of a name that is left empty or only spaces after
    /// cleanup.
    /// </summary>
    private const string NONAME_ENG = "_noname_";

    /// <summary>
    /// Public, so it can be set in the inspector, but Start replaces it with the SlotManager found
    /// on "ManagerScripts". The IsOnline setter and every GUI method here reach the menu, player
    /// and sound scripts through it, so none of them may run before it is assigned.
    /// </summary>
    public SlotManager SlotManagerScript;

    /// <summary>
    /// Backing flag for IsOnline; DoAddTotalScore does nothing while it is false.
    /// </summary>
    private bool _isOnline;

    /// <summary>
    /// Each x-prefixed string holds one value as B64X.Encode of its text form: decimal digits for
    /// ints, "True" or "False" for the two ad flags. Read and write them only through the matching
    /// property so that the stored form stays the one the getters decode.
    /// </summary>
    private string xNetworth;
    private string xGetCheeses;
    private string xCheeses;
    private string xScoreTotal;
    private string xBestScore;
    private string xMoney;
    private string xCreated;
    private string xMaxInARow;
    private string xGamesSurvival;
    private string xGamesTraining;
    private string xTimeSurvival;
    private string xTimeTraining;
    private string xAdsVideo;
    private string xAdsImage;
    private string xAdsVideoShowed;
    private string xAdsImageShowed;
    private string xAdsVideoFinished;
    private string xAdsImageClicked;

    /// <summary>
    /// Inventory slot fields numbered 1 to 6 map to indexes 0 to 5 of
    /// SlotManagerScript.SlotsInvScripts in UpdateInvItems.
    /// </summary>
    private string xInvSlotId1;
    private string xInvSlotCount1;
    private string xInvSlotId2;
    private string xInvSlotCount2;

    private string xInvSlotId3;
    private string xInvSlotCount3;

    private string xInvSlotId4;
    private string xInvSlotCount4;

    private string xInvSlotId5;
    private string xInvSlotCount5;

    private string xInvSlotId6;
    private string xInvSlotCount6;



    /// <summary>
    /// Stash slot fields numbered 1 to 6 map to indexes 0 to 5 of
    /// SlotManagerScript.SlotsStashScripts in UpdateInvItems.
    /// </summary>
    private string xStashSlotId1;
    private string xStashSlotCount1;
    private string xStashSlotId2;
    private string xStashSlotCount2;

    private string xStashSlotId3;
    private string xStashSlotCount3;

    private string xStashSlotId4;
    private string xStashSlotCount4;

    private string xStashSlotId5;
    private string xStashSlotCount5;

    private string xStashSlotId6;
    private string xStashSlotCount6;



    /// <summary>
    /// Skill0 is an open-ended counter, while the getters for Skill1 to Skill4 clamp them to a rank
    /// range.
    /// </summary>
    private string xSkill0;
    private string xSkill1;
    private string xSkill2;
    private string xSkill3;
    private string xSkill4;

    /// <summary>
    /// Neither value is part of UserData, so CurrentUserData neither saves nor restores them;
    /// CurrentLvl is recomputed by GetExpStats from TempScoreForAdd.
    /// </summary>
    private string xCurrentLvl;
    private string xTempScoreForAdd;

    /// <summary>
    /// xDayBonusCount is not part of UserData either, so it is reached only through DayBonusCount.
    /// </summary>
    private string xRandomBonusItem;
    private string xDayBonusCount;

    /// <summary>
    /// Labels that the RandomBonusItem setter rewrites, so they must be assigned before any
    /// CurrentUserData assignment runs.
    /// </summary>
    public Text RandomItemBonusLevel;
    public Text RandomItemBonusPercent;


    /// <summary>
    /// Fraction of the way from CurrentLvl to the next level, set by GetExpStats and used as the
    /// bar fill once experience reaches 50 points.
    /// </summary>
    private float _expFloatEnd;
    /// <summary>
    /// _scoreV and _moneyV are the values currently shown on the panel, walked toward ScoreTotal
    /// and Money by DoAddTotalScore; _tempScoreAdd and _tempMoneyAdd are the per-tick steps of that
    /// walk.
    /// </summary>
    private int _moneyV;
    private int _tempMoneyAdd;
    private int _scoreV;
    private int _tempScoreAdd;
    private int _addTemp;
    /// <summary>
    /// Set by DoAddTotalScore when the shown score moved this tick, so the level and bar are
    /// redrawn only then.
    /// </summary>
    private bool _isDoUpdateGui;
    private int _tempLvl;
    /// <summary>
    /// Last known number of unspent points; CheckLevelUpCount plays the level-up sound only when
    /// the new count is higher than this.
    /// </summary>
    private int tempLvlUpCount;
    /// <summary>
    /// Learning mode, switched on by NewButtonLvlUp. PressOnSkill spends points only while it is
    /// true and otherwise shows the skill's description.
    /// </summary>
    private bool _isBeginLearning;

    public bool IsOnline
    {
        get { return _isOnline; }
        // Shows the offline panel when set to false by passing the negated value to the "isShow"
        // animator bool, so SlotManagerScript and its MainMenuScript must already exist.
        set
        {
            _isOnline = value;
            SlotManagerScript.MainMenuScript.PanelOfflineAnimator.SetBool("isShow", !value);
        }
    }

    public UserData CurrentUserData
    {
        // Builds a new snapshot on each call and decodes every field again, so code that reads
        // many values should take one snapshot and reuse it, as ConvertUserDataJsonToStr does.
        get
        {
            return new UserData()
            {
                DeviceId = DeviceId,
                PlayerName = PlayerName,
                ScoreTotal = ScoreTotal,
                BestScore = BestScore,
                Money = Money,
                Created = Created,
                MaxInARow = MaxInARow,
                GamesSurvival = GamesSurvival,
                GamesTraining = GamesTraining,
                TimeSurvival = TimeSurvival,
                TimeTraining = TimeTraining,
                AdsVideo = AdsVideo,
                AdsImage = AdsImage,
                AdsVideoShowed = AdsVideoShowed,
                AdsImageShowed = AdsImageShowed,
                AdsVideoFinished = AdsVideoFinished,
                AdsImageClicked = AdsImageClicked,
                InvSlotId1 = InvSlotId1,
                InvSlotId2 = InvSlotId2,
                InvSlotId3 = InvSlotId3,
                InvSlotId4 = InvSlotId4,
                InvSlotId5 = InvSlotId5,
                InvSlotId6 = InvSlotId6,
                InvSlotCount1 = InvSlotCount1,
                InvSlotCount2 = InvSlotCount2,
                InvSlotCount3 = InvSlotCount3,
                InvSlotCount4 = InvSlotCount4,
                InvSlotCount5 = InvSlotCount5,
                InvSlotCount6 = InvSlotCount6,
                StashSlotId1 = StashSlotId1,
                StashSlotId2 = StashSlotId2,
                StashSlotId3 = StashSlotId3,
                StashSlotId4 = StashSlotId4,
                StashSlotId5 = StashSlotId5,
                StashSlotId6 = StashSlotId6,
                StashSlotCount1 = StashSlotCount1,
                StashSlotCount2 = StashSlotCount2,
                StashSlotCount3 = StashSlotCount3,
                StashSlotCount4 = StashSlotCount4,
                StashSlotCount5 = StashSlotCount5,
                StashSlotCount6 = StashSlotCount6,
                Skill0 = Skill0,
                Skill1 = Skill1,
                Skill2 = Skill2,
                Skill3 = Skill3,
                Skill4 = Skill4,
                Networth = Networth,
                GetCheeses = GetCheeses,
                Cheeses = Cheeses,
                RandomBonusItem = RandomBonusItem
            };
        }
        // Copies every field except DeviceId, which is read from the device. Fields the source
        // leaves unset arrive as 0, false or null, so assigning a partly filled UserData resets
        // the rest, as LoadUserDataFromLocal does. The RandomBonusItem assignment also rewrites
        // the bonus labels.
        set
        {
            PlayerName = value.PlayerName;
            ScoreTotal = value.ScoreTotal;
            BestScore = value.BestScore;
            Money = value.Money;
            Created = value.Created;
            MaxInARow = value.MaxInARow;
            GamesSurvival = value.GamesSurvival;
            GamesTraining = value.GamesTraining;
            TimeSurvival = value.TimeSurvival;
            TimeTraining = value.TimeTraining;
            AdsVideo = value.AdsVideo;
            AdsImage = value.AdsImage;
            AdsVideoShowed = value.AdsVideoShowed;
            AdsImageShowed = value.AdsImageShowed;
            AdsVideoFinished = value.AdsVideoFinished;
            AdsImageClicked = value.AdsImageClicked;
            InvSlotId1 = value.InvSlotId1;
            InvSlotId2 = value.InvSlotId2;
            InvSlotId3 = value.InvSlotId3;
            InvSlotId4 = value.InvSlotId4;
            InvSlotId5 = value.InvSlotId5;
            InvSlotId6 = value.InvSlotId6;
            InvSlotCount1 = value.InvSlotCount1;
            InvSlotCount2 = value.InvSlotCount2;
            InvSlotCount3 = value.InvSlotCount3;
            InvSlotCount4 = value.InvSlotCount4;
            InvSlotCount5 = value.InvSlotCount5;
            InvSlotCount6 = value.InvSlotCount6;
            StashSlotId1 = value.StashSlotId1;
            StashSlotId2 = value.StashSlotId2;
            StashSlotId3 = value.StashSlotId3;
            StashSlotId4 = value.StashSlotId4;
            StashSlotId5 = value.StashSlotId5;
            StashSlotId6 = value.StashSlotId6;
            StashSlotCount1 = value.StashSlotCount1;
            StashSlotCount2 = value.StashSlotCount2;
            StashSlotCount3 = value.StashSlotCount3;
            StashSlotCount4 = value.StashSlotCount4;
            StashSlotCount5 = value.StashSlotCount5;
            StashSlotCount6 = value.StashSlotCount6;
            Skill0 = value.Skill0;
            Skill1 = value.Skill1;
            Skill2 = value.Skill2;
            Skill3 = value.Skill3;
            Skill4 = value.Skill4;
            Networth = value.Networth;
            GetCheeses = value.GetCheeses;
            Cheeses = value.Cheeses;
            RandomBonusItem = value.RandomBonusItem;
        }
    }

    public int Networth
    {
        // All int properties follow the same round trip: the setter encodes value.ToString(), and
        // the getter decodes and parses with Convert.ToInt32, which throws FormatException if the
        // decoded text is not a whole number.
        get { return System.Convert.ToInt32(B64X.Decode(xNetworth)); }
        set { xNetworth = B64X.Encode(value.ToString()); }
    }

    public int GetCheeses
    {
        get { return System.Convert.ToInt32(B64X.Decode(xGetCheeses)); }
        set { xGetCheeses = B64X.Encode(value.ToString()); }
    }

    public int Cheeses
    {
        get { return System.Convert.ToInt32(B64X.Decode(xCheeses)); }
        set { xCheeses = B64X.Encode(value.ToString()); }
    }

    public string DeviceId
    {
        // Read from Unity's SystemInfo on every access and never stored, which is why the
        // CurrentUserData setter skips it.
        get { return SystemInfo.deviceUniqueIdentifier; }
    }

    public string PlayerName { get; set; }

    /// <summary>
    /// '#' becomes a space and backslashes and double quotes are removed. A name that is then
    /// empty or only spaces becomes the placeholder, as the chat and the highscores read it.
    /// </summary>
    public string PlayerNameNotNull
    {
        get
        {
            // Null becomes empty first so the Replace calls cannot throw; for example A#"B"
            // becomes "A B" with the quotes dropped.
            string name = (PlayerName ?? string.Empty).Replace('#', ' ').Replace("\\", string.Empty).Replace("\"", string.Empty);
            // Spaces are removed only for this test and the returned name keeps them; "#  #" turns
            // into four spaces, is empty once spaces are removed, and so yields the placeholder.
            if (string.IsNullOrEmpty(name.Replace(" ", string.Empty)))
                return NONAME_ENG;
            return name;
        }
    }

    public int ScoreTotal
    {
        // This is the stored total; the panel shows _scoreV, which lags behind it while
        // DoAddTotalScore animates.
        get { return System.Convert.ToInt32(B64X.Decode(xScoreTotal)); }
        set { xScoreTotal = B64X.Encode(value.ToString()); }
    }

    public int BestScore
    {
        get { return System.Convert.ToInt32(B64X.Decode(xBestScore)); }
        set { xBestScore = B64X.Encode(value.ToString()); }
    }

    public int Money
    {
        get { return System.Convert.ToInt32(B64X.Decode(xMoney)); }
        set { xMoney = B64X.Encode(value.ToString()); }
    }

    public int Created
    {
        get { return System.Convert.ToInt32(B64X.Decode(xCreated)); }
        set { xCreated = B64X.Encode(value.ToString()); }
    }

    public int MaxInARow
    {
        get { return System.Convert.ToInt32(B64X.Decode(xMaxInARow)); }
        set { xMaxInARow = B64X.Encode(value.ToString()); }
    }

    public int GamesSurvival
    {
        get { return System.Convert.ToInt32(B64X.Decode(xGamesSurvival)); }
        set { xGamesSurvival = B64X.Encode(value.ToString()); }
    }

    public int GamesTraining
    {
        get { return System.Convert.ToInt32(B64X.Decode(xGamesTraining)); }
        set { xGamesTraining = B64X.Encode(value.ToString()); }
    }

    public int TimeSurvival
    {
        get { return System.Convert.ToInt32(B64X.Decode(xTimeSurvival)); }
        set { xTimeSurvival = B64X.Encode(value.ToString()); }
    }

    public int TimeTraining
    {
        get { return System.Convert.ToInt32(B64X.Decode(xTimeTraining)); }
        set { xTimeTraining = B64X.Encode(value.ToString()); }
    }

    public bool AdsVideo
    {
        // bool.ToString writes "True" or "False", and Convert.ToBoolean parses these back without
        // regard to case.
        get { return System.Convert.ToBoolean(B64X.Decode(xAdsVideo)); }
        set { xAdsVideo = B64X.Encode(value.ToString()); }
    }

    public bool AdsImage
    {
        get { return System.Convert.ToBoolean(B64X.Decode(xAdsImage)); }
        set { xAdsImage = B64X.Encode(value.ToString()); }
    }

    public int AdsVideoShowed
    {
        get { return System.Convert.ToInt32(B64X.Decode(xAdsVideoShowed)); }
        set { xAdsVideoShowed = B64X.Encode(value.ToString()); }
    }

    public int AdsImageShowed
    {
        get { return System.Convert.ToInt32(B64X.Decode(xAdsImageShowed)); }
        set { xAdsImageShowed = B64X.Encode(value.ToString()); }
    }

    public int AdsVideoFinished
    {
        get { return System.Convert.ToInt32(B64X.Decode(xAdsVideoFinished)); }
        set { xAdsVideoFinished = B64X.Encode(value.ToString()); }
    }

    public int AdsImageClicked
    {
        get { return System.Convert.ToInt32(B64X.Decode(xAdsImageClicked)); }
        set { xAdsImageClicked = B64X.Encode(value.ToString()); }
    }

    // inventaris

    public int InvSlotId1
    {
        get { return System.Convert.ToInt32(B64X.Decode(xInvSlotId1)); }
        set { xInvSlotId1 = B64X.Encode(value.ToString()); }
    }

    public int InvSlotCount1
    {
        get { return System.Convert.ToInt32(B64X.Decode(xInvSlotCount1)); }
        set { xInvSlotCount1 = B64X.Encode(value.ToString()); }
    }

    public int InvSlotId2
    {
        get { return System.Convert.ToInt32(B64X.Decode(xInvSlotId2)); }
        set { xInvSlotId2 = B64X.Encode(value.ToString()); }
    }

    public int InvSlotCount2
    {
        get { return System.Convert.ToInt32(B64X.Decode(xInvSlotCount2)); }
        set { xInvSlotCount2 = B64X.Encode(value.ToString()); }
    }

    public int InvSlotId3
    {
        get { return System.Convert.ToInt32(B64X.Decode(xInvSlotId3)); }
        set { xInvSlotId3 = B64X.Encode(value.ToString()); }
    }

    public int InvSlotCount3
    {
        get { return System.Convert.ToInt32(B64X.Decode(xInvSlotCount3)); }
        set { xInvSlotCount3 = B64X.Encode(value.ToString()); }
    }

    public int InvSlotId4
    {
        get { return System.Convert.ToInt32(B64X.Decode(xInvSlotId4)); }
        set { xInvSlotId4 = B64X.Encode(value.ToString()); }
    }

    public int InvSlotCount4
    {
        get { return System.Convert.ToInt32(B64X.Decode(xInvSlotCount4)); }
        set { xInvSlotCount4 = B64X.Encode(value.ToString()); }
    }

    public int InvSlotId5
    {
        get { return System.Convert.ToInt32(B64X.Decode(xInvSlotId5)); }
        set { xInvSlotId5 = B64X.Encode(value.ToString()); }
    }

    public int InvSlotCount5
    {
        get { return System.Convert.ToInt32(B64X.Decode(xInvSlotCount5)); }
        set { xInvSlotCount5 = B64X.Encode(value.ToString()); }
    }

    public int InvSlotId6
    {
        get { return System.Convert.ToInt32(B64X.Decode(xInvSlotId6)); }
        set { xInvSlotId6 = B64X.Encode(value.ToString()); }
    }

    public int InvSlotCount6
    {
        get { return System.Convert.ToInt32(B64X.Decode(xInvSlotCount6)); }
        set { xInvSlotCount6 = B64X.Encode(value.ToString()); }
    }

    // hraniliwe

    public int StashSlotId1
    {
        get { return System.Convert.ToInt32(B64X.Decode(xStashSlotId1)); }
        set { xStashSlotId1 = B64X.Encode(value.ToString()); }
    }

    public int StashSlotCount1
    {
        get { return System.Convert.ToInt32(B64X.Decode(xStashSlotCount1)); }
        set { xStashSlotCount1 = B64X.Encode(value.ToString()); }
    }

    public int StashSlotId2
    {
        get { return System.Convert.ToInt32(B64X.Decode(xStashSlotId2)); }
        set { xStashSlotId2 = B64X.Encode(value.ToString()); }
    }

    public int StashSlotCount2
    {
        get { return System.Convert.ToInt32(B64X.Decode(xStashSlotCount2)); }
        set { xStashSlotCount2 = B64X.Encode(value.ToString()); }
    }

    public int StashSlotId3
    {
        get { return System.Convert.ToInt32(B64X.Decode(xStashSlotId3)); }
        set { xStashSlotId3 = B64X.Encode(value.ToString()); }
    }

    public int StashSlotCount3
    {
        get { return System.Convert.ToInt32(B64X.Decode(xStashSlotCount3)); }
        set { xStashSlotCount3 = B64X.Encode(value.ToString()); }
    }

    public int StashSlotId4
    {
        get { return System.Convert.ToInt32(B64X.Decode(xStashSlotId4)); }
        set { xStashSlotId4 = B64X.Encode(value.ToString()); }
    }

    public int StashSlotCount4
    {
        get { return System.Convert.ToInt32(B64X.Decode(xStashSlotCount4)); }
        set { xStashSlotCount4 = B64X.Encode(value.ToString()); }
    }

    public int StashSlotId5
    {
        get { return System.Convert.ToInt32(B64X.Decode(xStashSlotId5)); }
        set { xStashSlotId5 = B64X.Encode(value.ToString()); }
    }

    public int StashSlotCount5
    {
        get { return System.Convert.ToInt32(B64X.Decode(xStashSlotCount5)); }
        set { xStashSlotCount5 = B64X.Encode(value.ToString()); }
    }

    public int StashSlotId6
    {
        get { return System.Convert.ToInt32(B64X.Decode(xStashSlotId6)); }
        set { xStashSlotId6 = B64X.Encode(value.ToString()); }
    }

    public int StashSlotCount6
    {
        get { return System.Convert.ToInt32(B64X.Decode(xStashSlotCount6)); }
        set { xStashSlotCount6 = B64X.Encode(value.ToString()); }
    }

    //skills

    public int Skill0
    {
        get { return System.Convert.ToInt32(B64X.Decode(xSkill0)); }
        set { xSkill0 = B64X.Encode(value.ToString()); }
    }

    public int Skill1
    {
        get
        {
            // Reads are clamped to 0..4 while the setter stores any value; a stored 5 reads as 4
            // and a stored -1 reads as 0.
            int temp = System.Convert.ToInt32(B64X.Decode(xSkill1));
            if (temp > 4)
                temp = 4;
            else if (temp < 0)
                temp = 0;
            return temp;
        }
        set { xSkill1 = B64X.Encode(value.ToString()); }
    }

    public int Skill2
    {
        get
        {
            int temp = System.Convert.ToInt32(B64X.Decode(xSkill2));
            if (temp > 4)
                temp = 4;
            else if (temp < 0)
                temp = 0;
            return temp;
        }
        set { xSkill2 = B64X.Encode(value.ToString()); }
    }

    public int Skill3
    {
        get
        {
            int temp = System.Convert.ToInt32(B64X.Decode(xSkill3));
            if (temp > 4)
                temp = 4;
            else if (temp < 0)
                temp = 0;
            return temp;
        }
        set { xSkill3 = B64X.Encode(value.ToString()); }
    }

    public int Skill4
    {
        get
        {
            // The upper bound here is 3, matching the Skill4 < 3 checks in the mask methods and
            // the three values in its description.
            int temp = System.Convert.ToInt32(B64X.Decode(xSkill4));
            if (temp > 3)
                temp = 3;
            else if (temp < 0)
                temp = 0;
            return temp;
        }
        set { xSkill4 = B64X.Encode(value.ToString()); }
    }

    public int CurrentLvl
    {
        // Stored level, written by GetExpStats and compared against ranks by CheckEnableLearnSkill
        // and GetLearnSkillCount.
        get { return System.Convert.ToInt32(B64X.Decode(xCurrentLvl)); }
        set { xCurrentLvl = B64X.Encode(value.ToString()); }
    }

    public int TempScoreForAdd
    {
        // The score the level is computed from. It moves in step with _scoreV during
        // DoAddTotalScore, so the level and bar rise with the displayed count, and it is snapped
        // to the total by UpdateMomentalScoreAndMoney and LoadUserDataFromLocal.
        get { return System.Convert.ToInt32(B64X.Decode(xTempScoreForAdd)); }
        set { xTempScoreForAdd = B64X.Encode(value.ToString()); }
    }

    public int RandomBonusItem
    {
        get { return System.Convert.ToInt32(B64X.Decode(xRandomBonusItem)); }
        set
        {
            // Besides storing the value, this updates both bonus labels; a value of 3 puts "3" in
            // the level label and a percent text built from 15 in the other.
            RandomItemBonusLevel.text = value.ToString();
            RandomItemBonusPercent.text = "(+" + (value*5);
            xRandomBonusItem = B64X.Encode(value.ToString());
        }
    }
    public int DayBonusCount
    {
        // Not part of UserData, so it is only read and written through this property.
        get { return System.Convert.ToInt32(B64X.Decode(xDayBonusCount)); }
        set { xDayBonusCount = B64X.Encode(value.ToString()); }
    }

    private void Start()
    {
        // Overrides any inspector reference; GameObject.Find returns null when nothing is named
        // "ManagerScripts", and GetComponent on that null then throws.
        SlotManagerScript = GameObject.Find("ManagerScripts").GetComponent<SlotManager>();
        // Starts at once and repeats every 0.05 s, so a 48-step score animation takes about 2.4 s.
        // InvokeRepeating looks the method up by its name string, so renaming DoAddTotalScore
        // requires changing this string too.
        InvokeRepeating("DoAddTotalScore", 0f, 0.05f);
        // Sets the learn-skill button from the current level and ranks; because tempLvlUpCount
        // starts at 0, any positive count plays the level-up sound here.
        CheckLevelUpCount();
    }

    public void UpdateInvItems()
    {
        // Pushes the stored slot values into the slot scripts, with slot n going to index n-1, so
        // each list needs at least six entries.
        SlotManagerScript.SlotsStashScripts[0].ItemInSlotId = StashSlotId1;
        SlotManagerScript.SlotsStashScripts[0].ItemInSlotCount = StashSlotCount1;
        SlotManagerScript.SlotsStashScripts[1].ItemInSlotId = StashSlotId2;
        SlotManagerScript.SlotsStashScripts[1].ItemInSlotCount = StashSlotCount2;
        SlotManagerScript.SlotsStashScripts[2].ItemInSlotId = StashSlotId3;
        SlotManagerScript.SlotsStashScripts[2].ItemInSlotCount = StashSlotCount3;
        SlotManagerScript.SlotsStashScripts[3].ItemInSlotId = StashSlotId4;
        SlotManagerScript.SlotsStashScripts[3].ItemInSlotCount = StashSlotCount4;
        SlotManagerScript.SlotsStashScripts[4].ItemInSlotId = StashSlotId5;
        SlotManagerScript.SlotsStashScripts[4].ItemInSlotCount = StashSlotCount5;
        SlotManagerScript.SlotsStashScripts[5].ItemInSlotId = StashSlotId6;
        SlotManagerScript.SlotsStashScripts[5].ItemInSlotCount = StashSlotCount6;

        SlotManagerScript.SlotsInvScripts[0].ItemInSlotId = InvSlotId1;
        SlotManagerScript.SlotsInvScripts[0].ItemInSlotCount = InvSlotCount1;
        SlotManagerScript.SlotsInvScripts[1].ItemInSlotId = InvSlotId2;
        SlotManagerScript.SlotsInvScripts[1].ItemInSlotCount = InvSlotCount2;
        SlotManagerScript.SlotsInvScripts[2].ItemInSlotId = InvSlotId3;
        SlotManagerScript.SlotsInvScripts[2].ItemInSlotCount = InvSlotCount3;
        SlotManagerScript.SlotsInvScripts[3].ItemInSlotId = InvSlotId4;
        SlotManagerScript.SlotsInvScripts[3].ItemInSlotCount = InvSlotCount4;
        SlotManagerScript.SlotsInvScripts[4].ItemInSlotId = InvSlotId5;
        SlotManagerScript.SlotsInvScripts[4].ItemInSlotCount = InvSlotCount5;
        SlotManagerScript.SlotsInvScripts[5].ItemInSlotId = InvSlotId6;
        SlotManagerScript.SlotsInvScripts[5].ItemInSlotCount = InvSlotCount6;

        // Runs after the slots are filled so that the stats and buy buttons reflect the new items.
        SlotManagerScript.PlayerManagerScript.GetStatsHpMpForUserPanel();
        SlotManagerScript.MainMenuScript.UpdateBuyButtons();

        SlotManagerScript.SlotItemCheeses.ItemInSlotId = 29; // 29 is cheeses
        SlotManagerScript.SlotItemCheeses.ItemInSlotCount = Cheeses;
        // GetCheeses is only shown as text, while Cheeses fills the item slot above.
        SlotManagerScript.MainMenuScript.UserPanelTextGetCheesesCount.text = GetCheeses.ToString();
    }

    #region Exp and Lvl

    private void GetExpStats()
    {
        // Experience points are the whole number of TempScoreForAdd/105, and level is
        // floor(sqrt(2·points)/10); a score of 10500 gives 100 points, sqrt(200)≈14.14, 1.414, so
        // level 1.
        CurrentLvl = (int) (Mathf.Sqrt((int) (TempScoreForAdd/105f)*2)/10);

        // The same value minus the level, so the score of 10500 gives about 0.414 of the way to
        // level 2.
        _expFloatEnd = Mathf.Sqrt((int) (TempScoreForAdd/105f)*2)/10f - CurrentLvl;
    }

    public void UpdateMomentalScoreAndMoney()
    {
        // Snaps the display to the stored totals without animation; since _scoreV now equals
        // ScoreTotal, DoAddTotalScore finds nothing to do for the score.
        _scoreV = ScoreTotal;
        TempScoreForAdd = ScoreTotal; // update add level for show
        _moneyV = Money;

        SlotManagerScript.MainMenuScript.UserPanelTextScore.text = _scoreV.ToString();
        SlotManagerScript.MainMenuScript.UserPanelTextMoney.text = _moneyV.ToString();

        // GetExpStats must run before SetGuiUserPanel because the panel reads CurrentLvl and
        // _expFloatEnd.
        GetExpStats();
        SlotManagerScript.PlayerManagerScript.GetStatsHpMpForUserPanel();
        SetGuiUserPanel();
        SlotManagerScript.MainMenuScript.UpdateBuyButtons();
    }

    private void DoAddTotalScore()
    {
        // While offline, or while the player script reports an offline game, the display stays
        // where it is and catches up once ticks run again.
        if (!IsOnline || SlotManagerScript.PlayerManagerScript.IsGameOffline)
            return;

        _isDoUpdateGui = false;

        if (_scoreV != ScoreTotal)
        {
            // The step is computed once per change as the absolute difference divided by 48, with
            // a minimum of 1; a gain of 960 gives 20 per tick over 48 ticks. If ScoreTotal changes
            // mid-animation, the old step is kept until the display reaches the new target.
            if (_tempScoreAdd == 0)
            {
                _tempScoreAdd = (ScoreTotal - _scoreV)/48;

                if (_tempScoreAdd < 0)
                    _tempScoreAdd = -_tempScoreAdd;

                if (_tempScoreAdd < 1)
                    _tempScoreAdd = 1;
            }

            if (_scoreV < ScoreTotal)
            {
                // The last step lands exactly on the target instead of overshooting; at 990 with a
                // step of 20 and a target of 1000, the display becomes 1000.
                if ((_scoreV + _tempScoreAdd) > ScoreTotal)
                {
                    _scoreV = ScoreTotal;
                    TempScoreForAdd = ScoreTotal;
                    SlotManagerScript.MainMenuScript.UserPanelTextScore.text = _scoreV.ToString();
                    _isDoUpdateGui = true;
                }
                else
                {
                    _scoreV += _tempScoreAdd;
                    // TempScoreForAdd moves by the same step so that the level and bar animate
                    // with the shown score.
                    TempScoreForAdd += _tempScoreAdd;
                    SlotManagerScript.MainMenuScript.UserPanelTextScore.text = _scoreV.ToString();
                    _isDoUpdateGui = true;
                }
            }
            else
            {
                // Mirror of the rising case for a falling total: subtract the step, or snap to the
                // target when the step would pass below it.
                if ((_scoreV - _tempScoreAdd) < ScoreTotal)
                {
                    _scoreV = ScoreTotal;
                    TempScoreForAdd = ScoreTotal;
                    SlotManagerScript.MainMenuScript.UserPanelTextScore.text = _scoreV.ToString();
                    _isDoUpdateGui = true;
                }
                else
                {
                    _scoreV -= _tempScoreAdd;
                    TempScoreForAdd -= _tempScoreAdd;
                    SlotManagerScript.MainMenuScript.UserPanelTextScore.text = _scoreV.ToString();
                    _isDoUpdateGui = true;
                }
            }
        }
        // Once the display has reached the total, the difference is 0, so this resets the step to
        // 0 and the next change gets a fresh step from the division by 48.
        if (_tempScoreAdd != 0 && _scoreV == ScoreTotal)
        {
            _tempScoreAdd = (ScoreTotal - _scoreV)/40;
        }

        // Money uses an easing step recomputed each tick: the remaining gap divided by 9 when
        // rising or by 7 when falling, with a minimum of 1. With 900 to gain, the display moves by
        // 100, then 88, then smaller steps until it moves 1 per tick.
        if (_moneyV != Money)
        {
            if (_moneyV < Money)
            {
                // The overshoot test uses the step left from the previous tick, which is
                // recomputed only on the else path below.
                if ((_moneyV + _tempMoneyAdd) > Money)
                {
                    _moneyV = Money;
                    SlotManagerScript.MainMenuScript.UserPanelTextMoney.text = _moneyV.ToString();
                }
                else
                {
                    _tempMoneyAdd = (Money - _moneyV)/9;

                    if (_tempMoneyAdd < 1)
                        _tempMoneyAdd = 1;

                    _moneyV += _tempMoneyAdd;
                    SlotManagerScript.MainMenuScript.UserPanelTextMoney.text = _moneyV.ToString();
                }
            }
            else
            {
                if ((_moneyV - _tempMoneyAdd) < Money)
                {
                    _moneyV = Money;
                    SlotManagerScript.MainMenuScript.UserPanelTextMoney.text = _moneyV.ToString();
                }
                else
                {
                    _tempMoneyAdd = (_moneyV - Money)/7;

                    if (_tempMoneyAdd < 1)
                        _tempMoneyAdd = 1;

                    _moneyV -= _tempMoneyAdd;
                    SlotManagerScript.MainMenuScript.UserPanelTextMoney.text = _moneyV.ToString();
                }
            }
        }

        // Only a change in the shown score triggers the level and bar redraw; money changes update
        // just their own label.
        if (_isDoUpdateGui)
        {
            GetExpStats();
            SetGuiUserPanel();
        }
    }

    public void CheckLevelUpCount()
    {
        // The count can be zero or negative when ranks add up to the level or more, and both cases
        // take the else branch.
        int temp = GetLearnSkillCount();

        // The sound plays only when the count has risen, so spending a point lowers the stored
        // count silently.
        if (tempLvlUpCount < temp)
        {
            tempLvlUpCount = temp;
            SlotManagerScript.SoundsPlayScript.AudioLvlUp.Play();
        }

        if (temp > 0)
        {
            tempLvlUpCount = temp;
            SlotManagerScript.MainMenuScript.UserPanelObjBtnLearnSkill.SetActive(true);
            // The label language follows ToggleLanguageBool, with English when it is on; two
            // unspent points show "LEVEL +2".
            SlotManagerScript.MainMenuScript.UserPanelTextBtnLearnSkill.text = (SlotManagerScript.MainMenuScript.ToggleLanguageBool.isOn ? "LEVEL +" : "УРОВЕНЬ +") + temp;

            // The masks are drawn whenever the panel is open, whether or not learning mode is on.
            if (SlotManagerScript.MainMenuScript.IsOpenedUserPanel)
                ShowMaskLearningSkills();
        }
        else
        {
            tempLvlUpCount = temp;
            SlotManagerScript.MainMenuScript.UserPanelObjBtnLearnSkill.SetActive(false);

            // Spending the last point ends learning mode here, which stops PressOnSkill from
            // spending any further.
            if (_isBeginLearning)
                _isBeginLearning = false;

            if (SlotManagerScript.MainMenuScript.IsOpenedUserPanel)
                HideLearningSkillsGui();
        }
    }

    #endregion

    public void UpdateUserPanelGui()
    {
        // Each skill icon is coloured when its rank is above 0 and grey otherwise; sprite indexes
        // 0 to 3 belong to skills 1 to 4.
        SlotManagerScript.MainMenuScript.UserPanelImageSkill1.sprite = Skill1 > 0
            ? SlotManagerScript.MainMenuScript.UserPanelSpritesSkill[0]
            : SlotManagerScript.MainMenuScript.UserPanelSpritesSkillGray[0];
        SlotManagerScript.MainMenuScript.UserPanelImageSkill2.sprite = Skill2 > 0
            ? SlotManagerScript.MainMenuScript.UserPanelSpritesSkill[1]
            : SlotManagerScript.MainMenuScript.UserPanelSpritesSkillGray[1];
        SlotManagerScript.MainMenuScript.UserPanelImageSkill3.sprite = Skill3 > 0
            ? SlotManagerScript.MainMenuScript.UserPanelSpritesSkill[2]
            : SlotManagerScript.MainMenuScript.UserPanelSpritesSkillGray[2];
        SlotManagerScript.MainMenuScript.UserPanelImageSkill4.sprite = Skill4 > 0
            ? SlotManagerScript.MainMenuScript.UserPanelSpritesSkill[3]
            : SlotManagerScript.MainMenuScript.UserPanelSpritesSkillGray[3];

        // A Skill0 of 0 leaves whatever text the label already holds.
        if (Skill0 > 0)
            SlotManagerScript.MainMenuScript.UserPanelTextSkill0.text = Skill0.ToString();

        UpdateGuiSkillLearn(SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill1, 1);
        UpdateGuiSkillLearn(SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill2, 2);
        UpdateGuiSkillLearn(SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill3, 3);
        UpdateGuiSkillLearn(SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill4, 4);

        // Runs only when a name is set; the name component is disabled after its text is written.
        if (!string.IsNullOrEmpty(PlayerName))
        {
            SlotManagerScript.MainMenuScript.UserPanelPlayerName.text = PlayerName; // UI panel
            SlotManagerScript.MainMenuScript.UserPanelPlayerName.enabled = false;
        }
    }

    private void SetGuiUserPanel()
    {
        SlotManagerScript.MainMenuScript.UserPanelTextLvlInt.text = CurrentLvl.ToString();
        // Below 50 points the bar fills linearly toward level 1, so a score of 2625 gives 25
        // points and a fill of 0.5; from 50 points on, it shows the fraction computed in
        // GetExpStats.
        SlotManagerScript.MainMenuScript.UserPanelImageLvlProgress.fillAmount =
            ((int) (TempScoreForAdd/105f) < 50) ? (TempScoreForAdd/105f)/50 : _expFloatEnd;
        // Shows whole experience points, the same truncated figure the level formula uses.
        SlotManagerScript.MainMenuScript.UserPanelTextExpProgressCurrent.text = ((int) (TempScoreForAdd/105f)).ToString();
        // Level n is reached at 50·n² points, so this shows the threshold of the next level; at
        // level 2 the text reads " / 450".
        SlotManagerScript.MainMenuScript.UserPanelTextExpProgressMax.text = " / " + (int) (Mathf.Pow(CurrentLvl + 1, 2)*50f);
        // Every redraw rechecks the unspent points, so level-ups reached during the score
        // animation show the button and play the sound.
        CheckLevelUpCount();
    }

    private void UpdateGuiSkillLearn(Image[] collectionSkillLearn, int skillId)
    {
        // Starts at -1 for an unknown id, and the loop then marks every pip as unlearned.
        int skillCountUpdateGui = -1;
        switch (skillId)
        {
            case 1:
                skillCountUpdateGui = Skill1;
                break;
            case 2:
                skillCountUpdateGui = Skill2;
                break;
            case 3:
                skillCountUpdateGui = Skill3;
                break;
            case 4:
                skillCountUpdateGui = Skill4;
                break;
        }


        if (skillId > 0)
        {
            // Pip i is drawn as learned when the rank is at least i+1; rank 2 marks the first two
            // pips as learned and the rest as unlearned.
            for (int i = 0; i < collectionSkillLearn.Count(); i++)
            {
                if (skillCountUpdateGui > 0)
                {
                    if (skillCountUpdateGui >= (i + 1))
                    {
                        collectionSkillLearn[i].sprite =
                            SlotManagerScript.MainMenuScript.UserPanelSpriteSkillLearned;
                    }
                    else
                    {
                        collectionSkillLearn[i].sprite =
                            SlotManagerScript.MainMenuScript.UserPanelSpriteSkillUnlearn;
                    }
                }
                else
                {
                    collectionSkillLearn[i].sprite = SlotManagerScript.MainMenuScript.UserPanelSpriteSkillUnlearn;
                }
            }
        }
    }

    public void ShowMaskLearningSkills()
    {
        // Mask 0 belongs to Skill0, which has no level requirement, so it is always shown; masks 1
        // to 4 follow skills 1 to 4.
        SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[0].SetActive(true);

        // The pip at index equal to the current rank is the next one to learn, so rank 1 marks the
        // second pip. The rank cap check keeps that index within 0..3.
        if (CheckEnableLearnSkill(1))
        {
            if (Skill1 < 4)
            {
                SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill1[Skill1].sprite =
                    SlotManagerScript.MainMenuScript.UserPanelSpriteSkillLearning;
                SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[1].SetActive(true);
            }
            else
            {
                SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[1].SetActive(false);
            }
        }
        else
        {
            SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[1].SetActive(false);
        }

        if (CheckEnableLearnSkill(2))
        {
            if (Skill2 < 4)
            {
                SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill2[Skill2].sprite =
                    SlotManagerScript.MainMenuScript.UserPanelSpriteSkillLearning;
                SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[2].SetActive(true);
            }
            else
            {
                SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[2].SetActive(false);
            }
        }
        else
        {
            SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[2].SetActive(false);
        }

        if (CheckEnableLearnSkill(3))
        {
            if (Skill3 < 4)
            {
                SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill3[Skill3].sprite =
                    SlotManagerScript.MainMenuScript.UserPanelSpriteSkillLearning;
                SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[3].SetActive(true);
            }
            else
            {
                SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[3].SetActive(false);
            }
        }
        else
        {
            SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[3].SetActive(false);
        }

        if (CheckEnableLearnSkill(4))
        {
            // Skill4 tops out at rank 3, so its next pip index stays within 0..2.
            if (Skill4 < 3)
            {
                SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill4[Skill4].sprite =
                    SlotManagerScript.MainMenuScript.UserPanelSpriteSkillLearning;
                SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[4].SetActive(true);
            }
            else
            {
                SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[4].SetActive(false);
            }
        }
        else
        {
            SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask[4].SetActive(false);
        }
    }

    public void HideLearningSkillsGui()
    {
        // Hides every mask, including the Skill0 mask that ShowMaskLearningSkills always shows.
        foreach (GameObject objMask in SlotManagerScript.MainMenuScript.UserPanelObjSkillLearningMask)
        {
            objMask.SetActive(false);
        }


        // Uses the same conditions as ShowMaskLearningSkills, so exactly the pip it highlighted
        // goes back to the unlearned sprite; a change to the conditions in one method must be
        // matched in the other.
        if (CheckEnableLearnSkill(1) && Skill1 < 4)
        {
            SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill1[Skill1].sprite =
                SlotManagerScript.MainMenuScript.UserPanelSpriteSkillUnlearn;
        }
        if (CheckEnableLearnSkill(2) && Skill2 < 4)
        {
            SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill2[Skill2].sprite =
                SlotManagerScript.MainMenuScript.UserPanelSpriteSkillUnlearn;
        }
        if (CheckEnableLearnSkill(3) && Skill3 < 4)
        {
            SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill3[Skill3].sprite =
                SlotManagerScript.MainMenuScript.UserPanelSpriteSkillUnlearn;
        }
        if (CheckEnableLearnSkill(4) && Skill4 < 3)
        {
            SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill4[Skill4].sprite =
                SlotManagerScript.MainMenuScript.UserPanelSpriteSkillUnlearn;
        }
    }

    public void PressOnSkill(int skillId)
    {
        if (_isBeginLearning)
        {
            bool isSkillEnable = false;

            switch (skillId)
            {
                // Skill0 has no level check, so any press in learning mode raises it.
                case 0:
                    Skill0++;
                    SlotManagerScript.MainMenuScript.UserPanelTextSkill0.text = Skill0.ToString();
                    isSkillEnable = true;
                    break;
                case 1:
                    // A press the level does not yet allow leaves isSkillEnable false, so nothing
                    // is spent and no sound plays.
                    if (CheckEnableLearnSkill(1))
                    {
                        // The increment reads the clamped rank through the getter and writes that
                        // value plus one through the setter.
                        Skill1++;
                        UpdateGuiSkillLearn(SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill1, 1);
                        SlotManagerScript.MainMenuScript.UserPanelImageSkill1.sprite = Skill1 > 0
                            ? SlotManagerScript.MainMenuScript.UserPanelSpritesSkill[0]
                            : SlotManagerScript.MainMenuScript.UserPanelSpritesSkillGray[0];
                        isSkillEnable = true;
                    }
                    break;
                case 2:
                    if (CheckEnableLearnSkill(2))
                    {
                        Skill2++;
                        UpdateGuiSkillLearn(SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill2, 2);
                        SlotManagerScript.MainMenuScript.UserPanelImageSkill2.sprite = Skill2 > 0
                            ? SlotManagerScript.MainMenuScript.UserPanelSpritesSkill[1]
                            : SlotManagerScript.MainMenuScript.UserPanelSpritesSkillGray[1];
                        isSkillEnable = true;
                    }
                    break;
                case 3:
                    if (CheckEnableLearnSkill(3))
                    {
                        Skill3++;
                        UpdateGuiSkillLearn(SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill3, 3);
                        SlotManagerScript.MainMenuScript.UserPanelImageSkill3.sprite = Skill3 > 0
                            ? SlotManagerScript.MainMenuScript.UserPanelSpritesSkill[2]
                            : SlotManagerScript.MainMenuScript.UserPanelSpritesSkillGray[2];
                        isSkillEnable = true;
                    }
                    break;
                case 4:
                    if (CheckEnableLearnSkill(4))
                    {
                        Skill4++;
                        UpdateGuiSkillLearn(SlotManagerScript.MainMenuScript.UserPanelImagesLearnSkill4, 4);
                        SlotManagerScript.MainMenuScript.UserPanelImageSkill4.sprite = Skill4 > 0
                            ? SlotManagerScript.MainMenuScript.UserPanelSpritesSkill[3]
                            : SlotManagerScript.MainMenuScript.UserPanelSpritesSkillGray[3];
                        isSkillEnable = true;
                    }
                    break;
            }

            // After a successful press: sound, refreshed stats, then CheckLevelUpCount, which
            // redraws the masks when the panel is open and leaves learning mode once the last
            // point is gone.
            if (isSkillEnable)
            {
                SlotManagerScript.SoundsPlayScript.AudioAbility.Play();
                SlotManagerScript.PlayerManagerScript.GetStatsHpMpForUserPanel();
                CheckLevelUpCount();
            }
        }
        else
        {
            // Outside learning mode a press shows the skill's description, with the value for the
            // current rank enlarged by a size tag; at rank 0 the plain list is shown.
            string mult = string.Empty;
            string mult2 = string.Empty;
            switch (skillId)
            {
                case 0:
                    SlotManagerScript.MainMenuScript.MessageShow(("+38 health and +26 mana"), ("+38 к здоровью и +26 к мане"), 2f, 30, SlotManagerScript.MainMenuScript.UserPanelSpritesSkillPlus, false);
                    break;
                case 1:
                    mult = "6/8/10/12";
                    mult2 = "12/20/28/36";
                    // For example, a Skill1 of 2 turns the first list into
                    // "6/<size=65>8</size>/10/12".
                    switch (Skill1)
                    {
                        case 1:
                            mult = "<size=65>6</size>/8/10/12";
                            mult2 = "<size=65>12</size>/20/28/36";
                            break;
                        case 2:
                            mult = "6/<size=65>8</size>/10/12";
                            mult2 = "12/<size=65>20</size>/28/36";
                            break;
                        case 3:
                            mult = "6/8/<size=65>10</size>/12";
                            mult2 = "12/20/<size=65>28</size>/36";
                            break;
                        case 4:
                            mult = "6/8/10/<size=65>12</size>";
                            mult2 = "12/20/28/<size=65>36</size>";
                            break;
                    }
                    // English and Russian texts are both passed to MessageShow along with the
                    // skill's icon.
                    SlotManagerScript.MainMenuScript.MessageShow(("Greevil's Greed \n\r Recent collected recipe window 15, Base bonus gold " + mult + ", Extra bonus gold 3, Max bonus gold " + mult2
                                                                                                            ),
                                                                                                           ("Greevil's Greed \n\r При сборке рецепта " +
                                                                                                            "получаете бонусное золото " + mult +
                                                                                                            ", если в течении 15 сек собирается новый рецепт, то бонусное золото увеличивается на 3 (максимум " + mult2 + ")"),
                                                                                                           2f, 100, SlotManagerScript.MainMenuScript.UserPanelSpritesSkill[0],
                                                                                                           true);
                    break;
                case 2:
                    mult = "2/4/6/8";
                    mult2 = "4/8/12/16";
                    switch (Skill2)
                    {
                        case 1:
                            mult = "<size=65>2</size>/4/6/8";
                            mult2 = "<size=65>4</size>/8/12/16";
                            break;
                        case 2:
                            mult = "2/<size=65>4</size>/6/8";
                            mult2 = "4/<size=65>8</size>/12/16";
                            break;
                        case 3:
                            mult = "2/4/<size=65>6</size>/8";
                            mult2 = "4/8/<size=65>12</size>/16";
                            break;
                        case 4:
                            mult = "2/4/6/<size=65>8</size>";
                            mult2 = "4/8/12/<size=65>16</size>";
                            break;
                    }
                    SlotManagerScript.MainMenuScript.MessageShow(("Dragon Blood \n\r Increases health regeneration by " + mult +
                                                                         ", resistance to damage on " + mult2 + " % for health "),
                                                                        ("Dragon Blood \n\r Увеличивает регенерацию здоровья на " + mult +
                                                                         ", сопротивление к урону на " + mult2 + " % для здоровья"),
                                                                        2f, 90, SlotManagerScript.MainMenuScript.UserPanelSpritesSkill[1],
                                                                        true);
                    break;
                case 3:
                    mult = "3/6/9/12";
                    switch (Skill3)
                    {
                        case 1:
                            mult = "<size=65>3</size>/6/9/12";
                            break;
                        case 2:
                            mult = "3/<size=65>6</size>/9/12";
                            break;
                        case 3:
                            mult = "3/6/<size=65>9</size>/12";
                            break;
                        case 4:
                            mult = "3/6/9/<size=65>12</size>";
                            break;
                    }
                    SlotManagerScript.MainMenuScript.MessageShow(("Arcane Aura \n\r Increases mana regeneration by " + mult),
                                                                        ("Arcane Aura \n\r Увеличивает регенерацию маны на " + mult),
                                                                        2f, 50, SlotManagerScript.MainMenuScript.UserPanelSpritesSkill[2],
                                                                        true);
                    break;
                case 4:
                    // Three values, one per rank, since Skill4 tops out at 3.
                    mult = "50/75/100";
                    mult2 = "3/7.5/12";
                    switch (Skill4)
                    {
                        case 1:
                            mult = "<size=65>50</size>/75/100";
                            mult2 = "<size=65>3</size>/7.5/12";
                            break;
                        case 2:
                            mult = "50/<size=65>75</size>/100";
                            mult2 = "3/<size=65>7.5</size>/12";
                            break;
                        case 3:
                            mult = "50/75/<size=65>100</size>";
                            mult2 = "3/7.5/<size=65>12</size>";
                            break;
                    }
                    SlotManagerScript.MainMenuScript.MessageShow((
                                                                    "Chemical Rage \n\r Activation: Increases speed of move items, increases health regeneration by " +
                                                                    mult + " and mana by " + mult2),
                                                                (
                                                                    "Chemical Rage \n\r Активация: Увеличивает скорость передвижения предметов, увеличивает регенерацию здоровья на " +
                                                                    mult + " и маны на " + mult2),
                                                                2f, 90, SlotManagerScript.MainMenuScript.UserPanelSpritesSkill[3],
                                                                true);
                    break;
            }
        }
    }

    public bool CheckEnableLearnSkill(int skillNumber)
    {
        // Any number outside 1 to 4, Skill0 included, returns false.
        bool isEnable = false;

        switch (skillNumber)
        {
            case 1:
                // Rank r needs level 2r+1, so moving Skill1 from rank 2 to 3 requires level 5.
                if ((Skill1*2 + 1) <= CurrentLvl) // 1, 3, 5, 7,  9,
                    isEnable = true;
                break;
            case 2:
                if ((Skill2*2 + 1) <= CurrentLvl) // 1, 3, 5, 7,  9,
                    isEnable = true;
                break;
            case 3:
                if ((Skill3*2 + 1) <= CurrentLvl) // 1, 3, 5, 7,  9,
                    isEnable = true;
                break;
            case 4:
                // Rank r needs level 5r+6, so the first rank of Skill4 requires level 6.
                if (((Skill4 + 1)*5 + 1) <= CurrentLvl) // 6, 11, 16
                    isEnable = true;
                break;
        }
        return isEnable;
    }

    public int GetLearnSkillCount()
    {
        int count = 0;
        // Level 5 with Skill0 1, Skill1 2 and Skill2 1 leaves 1 point; when the ranks add up to
        // more than the level, the result is negative.
        count = CurrentLvl - Skill0 - Skill1 - Skill2 - Skill3 - Skill4;

        return count;
    }

    public void RecalculateNetworth()
    {
        // Money 1000, items worth 2500 and 3 cheeses give 1000 + 2500 + 1500 = 5000.
        Networth = Money + SlotManagerScript.GetCostAllUserItems() + (Cheeses*500);
    }

    private static string EscapeJsonString(string value)
    {
        // Null becomes an empty string, so the field is written as an empty JSON string.
        if (value == null)
            return string.Empty;

        System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
        foreach (char c in value)
        {
            switch (c)
            {
                case '"':
                    sb.Append("\\\"");
                    break;
                case '\\':
                    sb.Append("\\\\");
                    break;
                case '\n':
                    sb.Append("\\n");
                    break;
                case '\r':
                    sb.Append("\\r");
                    break;
                case '\t':
                    sb.Append("\\t");
                    break;
                default:
                    if (c < ' ')
                        sb.Append("\\u").Append(((int) c).ToString("x4"));
                    else
                        sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    public string ConvertUserDataJsonToStr()
    {
        string json = string.Empty;
        // Taking a single snapshot means each encoded field is decoded only once for the whole
        // string.
        UserData userData = CurrentUserData;

        // Built by hand: ints concatenate as plain digits, and bools are lowercased because
        // bool.ToString gives "True" and "False", while JSON literals are lowercase.
        json += "{\"DeviceId\":\"" + userData.DeviceId +
                "\",\"PlayerName\":\"" + EscapeJsonString(userData.PlayerName) +
                "\",\"ScoreTotal\":" + userData.ScoreTotal +
                ",\"BestScore\":" + userData.BestScore +
                ",\"Money\":" + userData.Money +
                ",\"Created\":" + userData.Created +
                ",\"MaxInARow\":" + userData.MaxInARow +
                ",\"GamesSurvival\":" + userData.GamesSurvival +
                ",\"GamesTraining\":" + userData.GamesTraining +
                ",\"TimeSurvival\":" + userData.TimeSurvival +
                ",\"TimeTraining\":" + userData.TimeTraining +
                ",\"AdsVideo\":" + userData.AdsVideo.ToString().ToLower() +
                ",\"AdsImage\":" + userData.AdsImage.ToString().ToLower() +
                ",\"AdsVideoShowed\":" + userData.AdsVideoShowed +
                ",\"AdsImageShowed\":" + userData.AdsImageShowed +
                ",\"AdsImageClicked\":" + userData.AdsImageClicked +
                ",\"AdsVideoFinished\":" + userData.AdsVideoFinished +
                ",\"InvSlotId1\":" + userData.InvSlotId1 +
                ",\"InvSlotId2\":" + userData.InvSlotId2 +
                ",\"InvSlotId3\":" + userData.InvSlotId3 +
                ",\"InvSlotId4\":" + userData.InvSlotId4 +
                ",\"InvSlotId5\":" + userData.InvSlotId5 +
                ",\"InvSlotId6\":" + userData.InvSlotId6 +
                ",\"InvSlotCount1\":" + userData.InvSlotCount1 +
                ",\"InvSlotCount2\":" + userData.InvSlotCount2 +
                ",\"InvSlotCount3\":" + userData.InvSlotCount3 +
                ",\"InvSlotCount4\":" + userData.InvSlotCount4 +
                ",\"InvSlotCount5\":" + userData.InvSlotCount5 +
                ",\"InvSlotCount6\":" + userData.InvSlotCount6 +

                ",\"StashSlotId1\":" + userData.StashSlotId1 +
                ",\"StashSlotId2\":" + userData.StashSlotId2 +
                ",\"StashSlotId3\":" + userData.StashSlotId3 +
                ",\"StashSlotId4\":" + userData.StashSlotId4 +
                ",\"StashSlotId5\":" + userData.StashSlotId5 +
                ",\"StashSlotId6\":" + userData.StashSlotId6 +
                ",\"StashSlotCount1\":" + userData.StashSlotCount1 +
                ",\"StashSlotCount2\":" + userData.StashSlotCount2 +
                ",\"StashSlotCount3\":" + userData.StashSlotCount3 +
                ",\"StashSlotCount4\":" + userData.StashSlotCount4 +
                ",\"StashSlotCount5\":" + userData.StashSlotCount5 +
                ",\"StashSlotCount6\":" + userData.StashSlotCount6 +

                ",\"Skill0\":" + userData.Skill0 +
                ",\"Skill1\":" + userData.Skill1 +
                ",\"Skill2\":" + userData.Skill2 +
                ",\"Skill3\":" + userData.Skill3 +
                ",\"Skill4\":" + userData.Skill4 +

                ",\"RandomBonusItem\":" + userData.RandomBonusItem +

                ",\"Networth\":" + userData.Networth +
                ",\"GetCheeses\":" + userData.GetCheeses +
                ",\"Cheeses\":" + userData.Cheeses +
                "}";
        return json;
    }

    public string ConvertGameResultSurvivalJsonToStr()
    {
        // Takes the values of the game just played from PlayerManagerScript, not the stored
        // totals.
        string json = "{\"DeviceId\":\"" + DeviceId +
                      "\",\"PlayerName\":\"" + EscapeJsonString(PlayerName) +
                      "\",\"Score\":" + SlotManagerScript.PlayerManagerScript.CurrentScore +
                      ",\"Money\":" + SlotManagerScript.PlayerManagerScript.CurrentMoney +
                      ",\"Created\":" + SlotManagerScript.PlayerManagerScript.Created +
                      ",\"MaxInARow\":" + SlotManagerScript.PlayerManagerScript.MaxInARow +
                      ",\"GameTime\":" + SlotManagerScript.PlayerManagerScript.GameTime +
                      ",\"AdsImageShowed\":" + SlotManagerScript.PlayerManagerScript.AdsImageShowed +
                      ",\"AdsVideoShowed\":" + SlotManagerScript.PlayerManagerScript.AdsVideoShowed +
                      ",\"AdsImageClicked\":" + SlotManagerScript.PlayerManagerScript.AdsImageClicked +
                      ",\"AdsVideoFinished\":" + SlotManagerScript.PlayerManagerScript.AdsVideoFinished +
                      "}";
        return json;
    }

    public string ConvertGameResultTrainingJsonToStr()
    {
        string json = "{\"DeviceId\":\"" + DeviceId +
                      "\",\"PlayerName\":\"" + EscapeJsonString(PlayerName) +
                      "\",\"Created\":" + SlotManagerScript.PlayerManagerScript.Created +
                      ",\"TrainingErrors\":" + SlotManagerScript.PlayerManagerScript.TrainingErrors +
                      ",\"GameTime\":" + SlotManagerScript.PlayerManagerScript.GameTime +
                      "}";
        return json;
    }

    public void SaveGameResultSurvival()
    {
        string result = ConvertGameResultSurvivalJsonToStr();
        // The string goes to App42Script as it is built, with no extra framing.
        SlotManagerScript.App42Script.SendGameResultSurvival(result);
    }

    public void SaveGameResultTraining()
    {
        string result = ConvertGameResultTrainingJsonToStr();
        SlotManagerScript.App42Script.SendGameResultTraining(result);
    }

    public void UpdateUserData()
    {
    }

    public void AddToTotalScores(int addScores, int addMoney)
    {
        // Adding ends learning mode; the panel figures then catch up through DoAddTotalScore on
        // the next ticks.
        _isBeginLearning= false;
        ScoreTotal = ScoreTotal + addScores;
        Money = Money + addMoney;
        SlotManagerScript.MainMenuScript.UpdateBuyButtons();
    }

    public int GetDifficulty()
    {
        int level = 1;
        int scoreTotal = 0;

        if (IsOnline)
        {
            // Online, the stored level is used as it is.
            level = SlotManagerScript.UserDataManagerScript.CurrentLvl;
        }
        else
        {
            if (PlayerPrefs.HasKey("LocalScoreTotal"))
                scoreTotal = PlayerPrefs.GetInt("LocalScoreTotal");

            if (scoreTotal > 0)
            {
                // Offline, the level is recomputed from the saved local score with the GetExpStats
                // formula; 5000 gives 47 points, sqrt(94)≈9.7, 0.97, so level 0, which the check
                // below raises to 1.
                level = (int) (Mathf.Sqrt((int) (scoreTotal/105f)*2)/10);
            }
        }

        // The result is never below 1, whatever the score.
        if (level < 1)
            level = 1;

        return level;
    }

    public void SaveUserDataToLocal()
    {
        // The score comes from the stored total, but the slots are read from the live game slots,
        // with true for values kept under Id keys and false for Count keys, at indexes 0 to 5.
        PlayerPrefs.SetInt("LocalScoreTotal", ScoreTotal);
        PlayerPrefs.SetInt("LocalInvSlotId1", SlotManagerScript.GetIdOrCountItemInvFromGame(true, 0));
        PlayerPrefs.SetInt("LocalInvSlotId2", SlotManagerScript.GetIdOrCountItemInvFromGame(true, 1));
        PlayerPrefs.SetInt("LocalInvSlotId3", SlotManagerScript.GetIdOrCountItemInvFromGame(true, 2));
        PlayerPrefs.SetInt("LocalInvSlotId4", SlotManagerScript.GetIdOrCountItemInvFromGame(true, 3));
        PlayerPrefs.SetInt("LocalInvSlotId5", SlotManagerScript.GetIdOrCountItemInvFromGame(true, 4));
        PlayerPrefs.SetInt("LocalInvSlotId6", SlotManagerScript.GetIdOrCountItemInvFromGame(true, 5));
        PlayerPrefs.SetInt("LocalInvSlotCount1", SlotManagerScript.GetIdOrCountItemInvFromGame(false, 0));
        PlayerPrefs.SetInt("LocalInvSlotCount2", SlotManagerScript.GetIdOrCountItemInvFromGame(false, 1));
        PlayerPrefs.SetInt("LocalInvSlotCount3", SlotManagerScript.GetIdOrCountItemInvFromGame(false, 2));
        PlayerPrefs.SetInt("LocalInvSlotCount4", SlotManagerScript.GetIdOrCountItemInvFromGame(false, 3));
        PlayerPrefs.SetInt("LocalInvSlotCount5", SlotManagerScript.GetIdOrCountItemInvFromGame(false, 4));
        PlayerPrefs.SetInt("LocalInvSlotCount6", SlotManagerScript.GetIdOrCountItemInvFromGame(false, 5));
        // PlayerPrefs.Save writes the values to disk now instead of waiting for the application to
        // quit.
        PlayerPrefs.Save();
    }

    public void LoadUserDataFromLocal()
    {
        // Any key that is missing leaves its value at 0.
        int scoreTotal = 0;
        int invSlotId1 = 0;
        int invSlotId2 = 0;
        int invSlotId3 = 0;
        int invSlotId4 = 0;
        int invSlotId5 = 0;
        int invSlotId6 = 0;

        int invSlotCount1 = 0;
        int invSlotCount2 = 0;
        int invSlotCount3 = 0;
        int invSlotCount4 = 0;
        int invSlotCount5 = 0;
        int invSlotCount6 = 0;

        if (PlayerPrefs.HasKey("LocalScoreTotal"))
            scoreTotal = PlayerPrefs.GetInt("LocalScoreTotal");

        if (PlayerPrefs.HasKey("LocalInvSlotId1"))
            invSlotId1 = PlayerPrefs.GetInt("LocalInvSlotId1");

        if (PlayerPrefs.HasKey("LocalInvSlotId2"))
            invSlotId2 = PlayerPrefs.GetInt("LocalInvSlotId2");

        if (PlayerPrefs.HasKey("LocalInvSlotId3"))
            invSlotId3 = PlayerPrefs.GetInt("LocalInvSlotId3");

        if (PlayerPrefs.HasKey("LocalInvSlotId4"))
            invSlotId4 = PlayerPrefs.GetInt("LocalInvSlotId4");

        if (PlayerPrefs.HasKey("LocalInvSlotId5"))
            invSlotId5 = PlayerPrefs.GetInt("LocalInvSlotId5");

        if (PlayerPrefs.HasKey("LocalInvSlotId6"))
            invSlotId6 = PlayerPrefs.GetInt("LocalInvSlotId6");


        if (PlayerPrefs.HasKey("LocalInvSlotCount1"))
            invSlotCount1 = PlayerPrefs.GetInt("LocalInvSlotCount1");

        if (PlayerPrefs.HasKey("LocalInvSlotCount2"))
            invSlotCount2 = PlayerPrefs.GetInt("LocalInvSlotCount2");

        if (PlayerPrefs.HasKey("LocalInvSlotCount3"))
            invSlotCount3 = PlayerPrefs.GetInt("LocalInvSlotCount3");

        if (PlayerPrefs.HasKey("LocalInvSlotCount4"))
            invSlotCount4 = PlayerPrefs.GetInt("LocalInvSlotCount4");

        if (PlayerPrefs.HasKey("LocalInvSlotCount5"))
            invSlotCount5 = PlayerPrefs.GetInt("LocalInvSlotCount5");

        if (PlayerPrefs.HasKey("LocalInvSlotCount6"))
            invSlotCount6 = PlayerPrefs.GetInt("LocalInvSlotCount6");

        // Only the score and the six inventory slots are filled; every other field keeps its
        // default.
        UserData data = new UserData
        {
            ScoreTotal = scoreTotal,
            InvSlotId1 = invSlotId1,
            InvSlotId2 = invSlotId2,
            InvSlotId3 = invSlotId3,
            InvSlotId4 = invSlotId4,
            InvSlotId5 = invSlotId5,
            InvSlotId6 = invSlotId6,
            InvSlotCount1 = invSlotCount1,
            InvSlotCount2 = invSlotCount2,
            InvSlotCount3 = invSlotCount3,
            InvSlotCount4 = invSlotCount4,
            InvSlotCount5 = invSlotCount5,
            InvSlotCount6 = invSlotCount6
        };

        // This resets every stored value not set above: Money, the stash, the skills and
        // RandomBonusItem become 0 (the last also rewrites its labels), and PlayerName becomes
        // null.
        CurrentUserData = data;
        // The level follows the local score, as GetExpStats computes it from the score online.
        TempScoreForAdd = scoreTotal;
        // GetExpStats only updates CurrentLvl and _expFloatEnd; the panel is not redrawn here.
        GetExpStats();
    }

    /// <summary>
    /// Plain container of public fields that CurrentUserData copies to and from; DeviceId is filled
    /// on read and ignored on write.
    /// </summary>
    public class UserData
    {
        public string DeviceId;
        public string PlayerName;
        public int ScoreTotal;
        public int BestScore;
        public int Money;
        public int Created;
        public int MaxInARow;
        public int GamesSurvival;
        public int GamesTraining;
        public int TimeSurvival;
        public int TimeTraining;

        public bool AdsVideo;
        public bool AdsImage;
        public int AdsVideoShowed;
        public int AdsImageShowed;
        public int AdsVideoFinished;
        public int AdsImageClicked;

        public int InvSlotId1;
        public int InvSlotId2;
        public int InvSlotId3;
        public int InvSlotId4;
        public int InvSlotId5;
        public int InvSlotId6;

        public int InvSlotCount1;
        public int InvSlotCount2;
        public int InvSlotCount3;
        public int InvSlotCount4;
        public int InvSlotCount5;
        public int InvSlotCount6;

        public int StashSlotId1;
        public int StashSlotId2;
        public int StashSlotId3;
        public int StashSlotId4;
        public int StashSlotId5;
        public int StashSlotId6;

        public int StashSlotCount1;
        public int StashSlotCount2;
        public int StashSlotCount3;
        public int StashSlotCount4;
        public int StashSlotCount5;
        public int StashSlotCount6;

        public int Skill0;
        public int Skill1;
        public int Skill2;
        public int Skill3;
        public int Skill4;

        public int Networth;
        public int GetCheeses;
        public int Cheeses;

        public int RandomBonusItem;
    }

    public void NewButtonLvlUp()
    {
        // Opens the user panel first so the learning masks are drawn on a visible panel.
        if (!SlotManagerScript.MainMenuScript.IsOpenedUserPanel)
            SlotManagerScript.MainMenuScript.PressOnUserPanel();

        // Each press toggles learning mode; the level-up glow is off while learning and back on
        // when leaving.
        if (!_isBeginLearning)
        {
            _isBeginLearning = true;
            SlotManagerScript.MainMenuScript.UserPanelLevelUpGlowImage.enabled = false;
            ShowMaskLearningSkills();
        }
        else
        {
            _isBeginLearning = false;
            SlotManagerScript.MainMenuScript.UserPanelLevelUpGlowImage.enabled = true;
            HideLearningSkillsGui();
        }
    }

    public void AfterCloseUserPanel()
    {
        // Only clears the flag; masks and pips are left as they are.
        _isBeginLearning = false;
    }
}
