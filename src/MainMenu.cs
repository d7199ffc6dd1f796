/*
 * Runs the menu side of a Unity game: switching between the menu and game views, saved settings,
 * the end-of-game result and its ad bonuses, moving, selling and buying items in the user panel,
 * the server connection status, the highscore tables, a popup message with a one-deep queue, and
 * the chat. Game and player state lives in SlotManagerScript and the scripts it exposes
 * (PlayerManagerScript, UserDataManagerScript, App42Script, AppodealManagerScript); this class
 * mostly reads and writes their fields and drives the UI from them. Start registers the control
 * listeners. The first Update loads the settings, which fires those listeners, and then asks for
 * user data; the load callbacks switch the connection status and start polling the chat. Timed
 * steps go through Invoke, InvokeRepeating and CancelInvoke by method name, so the methods they
 * name must keep their names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static App42;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class MainMenu : MonoBehaviour
{
    #region Text Array

    /// <summary>
    /// Prompts for the yes/no panel, picked by SettingsLanguageEng; when the language changes,
    /// EventChangeLanguageSetting swaps the prompt on screen according to QuestionYesNo.
    /// </summary>
    private const string TEXT_QUESTION_ABORT_RUS = "ПРЕРВАТЬ ИГРУ?";
    private const string TEXT_QUESTION_EXIT_RUS = "ПРЕРВАТЬ ИГРУ И ВЫЙТИ?";
    private const string TEXT_QUESTION_ABORT_ENG = "ABORT GAME?";
    private const string TEXT_QUESTION_EXIT_ENG = "ABORT GAME AND EXIT?";
    /// <summary>
    /// Captions of the new-game button: the new-game pair while no game is started, and the finish
    /// pair while a started game waits behind the menu.
    /// </summary>
    private const string TEXT_NEWGAME_RUS = "НОВАЯ ИГРА";
    private const string TEXT_FINISHGAME_RUS = "ЗАВЕРШИТЬ ИГРУ";
    private const string TEXT_NEWGAME_ENG = "NEW GAME";
    private const string TEXT_FINISHGAME_ENG = "FINISH GAME";
    /// <summary>
    /// Connection status captions; _isConnectionStatusIsError decides which pair
    /// EventChangeLanguageSetting puts back after a language switch.
    /// </summary>
    private const string TEXT_CONN_ERROR_RUS = "Ошибка соединения с сервером!";
    private const string TEXT_CONNECTING_RUS = "Соединение с сервером...";
    private const string TEXT_CONN_ERROR_ENG = "Server connection error!";
    private const string TEXT_CONNECTING_ENG = "Server connection...";
    /// <summary>
    /// Delay in seconds handed to Invoke before InvokeSetTimeoutForUpdateTop50 runs, so the top 50
    /// lists are requested at most once per 300 s unless the flag is cleared early, as
    /// InvokeUpdateHighscores does.
    /// </summary>
    private const int TIMEOUT_UPDATE_TOP = 300;
    /// <summary>
    /// Rich-text tags for Unity UI Text; the text between them is drawn in the given colour.
    /// </summary>
    private const string StrColorBlue = "<color=#008AFFFF>";
    private const string StrColorEnd = "</color>";

    /// <summary>
    /// Tint for buy buttons that cannot be used, whether the item is already owned or the money is
    /// short.
    /// </summary>
    private readonly Color _colorGrayDark = new Color(0.35F, 0.35F, 0.35F);
    /// <summary>
    /// Cost text colour of a buy button whose price is above the player's money.
    /// </summary>
    private readonly Color _colorRed = new Color(0.8F, 0.2F, 0.2F);

    #endregion
    #region Public Variables
    
    // Other
    public Canvas[] CanvasesForHideMenu;
    /// <summary>
    /// Game-side canvases and objects, shown by DoGameCanvasesVisible(true) when a game is entered
    /// or resumed and hidden by EndedMoveCamera once the camera is back at the menu with the game
    /// paused; the ForHideMenu lists play the same role for the menu side.
    /// </summary>
    public Canvas[] CanvasesForHideGame;
    public GameObject[] GameObjectsForHideMenu;
    public GameObject[] GameObjectsForHideGame;
    public Animator PanelOfflineAnimator;
    public Animator WaiterAdsAnimator;
    /// <summary>
    /// Images of the three highscore tabs; PressOnBtnTop gives the pressed sprite to tab 1, 2 or 3
    /// and the unpressed sprite to the other two.
    /// </summary>
    public Image BtnTop1Image;
    public Image BtnTop2Image;
    public Image BtnTop3Image;
    /// <summary>
    /// Each entry gets SetLang(value, 0) on a language change; null entries are skipped.
    /// </summary>
    public TextTranslate[] TextTranslates;
    public List<PlaceInTable> TablePlaces;
    public Animator UserDataSavingAnimator;
    public Text UserDataSavingText;
    public GameObject[] MainMenuGaObArray;

    // Global Object Variables
    public Text HighscorePlaces;
    /// <summary>
    /// With HighscorePlaces and HighscoreScores, the three columns of the top table;
    /// UpdateTableHighscore appends one line to each column per row, so line n of every column
    /// belongs to the same player.
    /// </summary>
    public Text HighscoreNames;
    public Text HighscoreScores;
    public Animator LoadingHighscorePanelAnimator;
    /// <summary>
    /// Value 1 is the top of the table and 0 the bottom; UpdateTableHighscore resets it to 1 and
    /// InvokeHighscoreMoveToMyPlace then lowers it step by step toward the player's row.
    /// </summary>
    public Scrollbar ScrollbarHighscore;
    /// <summary>
    /// Scroll content of the top table; UpdateTableHighscore sets its height to 1.812 per drawn
    /// row.
    /// </summary>
    public RectTransform ContentHighscoreRectTransform;

    // Camera Variables
    public Camera MainCamera;
    public Transform TransformMainCamera;

    // Scripts Variables
    public SlotManager SlotManagerScript;

    // Main Camera Variables
    private Vector3 _positionCameraMainMenu;
    private Vector3 _positionCameraInGame;
    public Vector3 TargetToMoveVector3;
    public GameObject CanvasMainMenu;
    private float waiter;
    private bool isWait;
    public Text DefaultBtnText;
    /// <summary>
    /// Set true when a camera move between the menu and the game starts; EndedMoveCamera sets it
    /// false again 0.7 s later.
    /// </summary>
    public bool IsMoved;
    /// <summary>
    /// The "inGame" bool of this animator moves the camera: true toward the game view, false back
    /// to the menu.
    /// </summary>
    public Animator MainCameraAnimator;
    /// <summary>
    /// Each panel animator has an "isShow" bool; NewBtnNewGame and NewBtnSettings close the other
    /// panel when they toggle their own, so at most one of the two is open.
    /// </summary>
    public Animator GroupPanelNewGameAnimator;
    public Animator GroupPanelSettingsAnimator;
    public Animator GroupPanelQuestionAnimator;
    public Text NewBtnNewGameText;
    public Image NewBtnNewGameImage;
    public Image NewBtnSettingsImage;
    /// <summary>
    /// Resume button, active only while a started game is paused behind the menu:
    /// PressOnGoToMenuBtn shows it, and PressOnYes and DoBeforeEndGame hide it.
    /// </summary>
    public GameObject NewBtnResumeObj;
    public Text NewTextQuestionTxt;
    /// <summary>
    /// Settings controls; LoadSettingsGame sets them from PlayerPrefs, and the listeners added in
    /// Start apply and save each change.
    /// </summary>
    public Toggle ToggleLanguageBool, ToggleParticlesBool;
    public Slider SliderMusicValue, SliderSoundValue;
    /// <summary>
    /// Bonus boxes on the new-game panel, shown by CheckAdsAndSetBonuses: score and money for
    /// either ad type, the item box only with both.
    /// </summary>
    public Animator NewGameAdsBonusBoxScoresAnimator;
    public Animator NewGameAdsBonusBoxMoneyAnimator;
    public Animator NewGameAdsBonusBoxItemAnimator;
    public Text NewGameAdsBonusScoreValueText;
    public Text NewGameAdsBonusMoneyValueText;
    /// <summary>
    /// Ad preferences; their values mirror AdsImage and AdsVideo in user data, which decide which
    /// ads run around a game and which bonuses it earns.
    /// </summary>
    public Toggle ToggleAdsImageBool, ToggleAdsVideoBool;
    /// <summary>
    /// Particle systems whose emission follows the particles toggle.
    /// </summary>
    public ParticleSystem[] PsParticles;
    public GameObject[] GaObEffectsForOff;

    // UserPanel Variables
    public GameObject UserPanel;
    public Animator UserPanelAnimator;
    public Button BtnUserPanel;
    public Text UserPanelTextLvlInt;
    public Image UserPanelImageLvlProgress;
    public Text UserPanelTextExpProgressCurrent;
    public Text UserPanelTextExpProgressMax;
    public Image UserPanelLevelUpGlowImage;
    public Text UserPanelTextMoney;
    public Text UserPanelTextScore;
    public Text UserPanelTextMaxHp;
    public Text UserPanelTextMaxMp;
    public Text UserPanelTextRegenHp;
    public Text UserPanelTextRegenMp;
    public Text UserPanelTextBtnLearnSkill;
    public InputField UserPanelPlayerName;
    public GameObject UserPanelObjBtnLearnSkill;
    public GameObject[] UserPanelObjSlotItems;
    public GameObject[] UserPanelObjStashItems;
    public Text UserPanelTextGetCheesesCount;
    public Text UserPanelTextBtnBuy;
    /// <summary>
    /// Sell-mode indicators on the user panel; PressOnOkPanelSelectCountItemDrag and
    /// PressOnNoPanelSelectCountItemDrag switch them off and bring the buy caption back.
    /// </summary>
    public GameObject UserPanelObjBtnSellGlow;
    public Text UserPanelTextBtnSell;
    public Text UserPanelTextBtnSellPreCost;

    // UserPanel Variables - Skill Array
    public Image UserPanelImageSkill1;
    public Image UserPanelImageSkill2;
    public Image UserPanelImageSkill3;
    public Image UserPanelImageSkill4;
    public Text UserPanelTextSkill0;
    public Image[] UserPanelImagesLearnSkill1;
    public Image[] UserPanelImagesLearnSkill2;
    public Image[] UserPanelImagesLearnSkill3;
    public Image[] UserPanelImagesLearnSkill4;

    public GameObject[] UserPanelObjSkillLearningMask;
    public Sprite UserPanelSpritesSkillPlus;
    public Sprite[] UserPanelSpritesSkill;
    public Sprite[] UserPanelSpritesSkillGray;
    public Sprite UserPanelSpriteSkillLearned;
    public Sprite UserPanelSpriteSkillUnlearn;
    public Sprite UserPanelSpriteSkillLearning;

    // UserPanel Variables - NameEdit
    public InputField UserPanelInputFieldName;
    public GameObject BtnNameEdit;

    // UserPanel Variables - Drag Animation
    public GameObject PanelSelectCountItemDragObj;
    /// <summary>
    /// Count picker opened by OpenPanelSelectCountItemDrag, used both to split a stack between two
    /// slots and to sell; the sell cost text and the sell object show only when selling.
    /// </summary>
    public Animator PanelSelectCountItemDragAnimator;
    public Slider PanelSelectCountItemDragSlider;
    public Text PanelSelectCountItemDragCountText;
    public Text PanelSelectCountItemDragCountMaxText;
    public Text PanelSelectCountItemDragSellCostText;
    public GameObject PanelSelectCountItemDragSellObj;

    // UserPanel Variables - BuyButtons
    public GameObject PanelBuyObj;
    public Animator PanelBuyAnimator;
    /// <summary>
    /// Shop buttons addressed by position: UpdateBuyButtons reads indexes 0 to 13, so the array
    /// needs at least fourteen entries.
    /// </summary>
    public BuyButton[] BuyButtonScripts;

    // Panel Game Result
    public GameObject PanelGameResultObj;
    public Animator PanelGameResultAnimator;
    public Text PanelGameResultCurrentScoreText;
    public Text PanelGameResultCurrentMoneyText;
    public Text PanelGameResultCurrentMaxInARowText;
    public Text PanelGameResultCurrentCreatedText;
    public Text PanelGameResultCurrentGameTimeText;
    public GameObject PanelGameResultCurrentMoneyObj;
    public GameObject PanelGameResultCurrentMaxInARowObj;
    /// <summary>
    /// ShowPanelGameResult activates exactly one of this group and PanelGameResultNoConnectGroup,
    /// chosen by IsGameOffline.
    /// </summary>
    public GameObject PanelGameResultAdsGroup;
    public GameObject PanelGameResultNoConnectGroup;
    public GameObject PanelGameResultAdsImageObj;
    public GameObject PanelGameResultAdsVideoObj;
    public Image PanelGameResultAdsImageImage;
    public Image PanelGameResultAdsVideoImage;
    /// <summary>
    /// Fly-text objects, each active only when its ad was actually shown during the game.
    /// </summary>
    public GameObject PanelGameResultAdsImageBonusFlyTextObj;
    public GameObject PanelGameResultAdsVideoBonusFlyTextObj;
    /// <summary>
    /// Result-panel bonus boxes, revealed by InvokeShowAdsImage and InvokeShowAdsVideo and all
    /// hidden again by PressOnGameResultOk.
    /// </summary>
    public Animator PanelGameResultAdsBonusBoxScoresAnimator;
    public Animator PanelGameResultAdsBonusBoxMoneyAnimator;
    public Animator PanelGameResultAdsBonusBoxItemAnimator;
    public Text PanelGameResultAdsBonusScoreValueText;
    public Text PanelGameResultAdsBonusMoneyValueText;

    // User Data Connection Status
    public GameObject UserDataConnectionGroupObj;
    /// <summary>
    /// Connection status group: UserDataLoadBegin shows it with a spinner, UserDataLoadGood hides
    /// it, and UserDataLoadError swaps the spinner for an error image and a Try Again button.
    /// </summary>
    public Animator UserDataConnectionGroupAnimator;
    public Text UserDataConnectionStatusText;
    public GameObject UserDataConnectionStatusTextObj;
    public GameObject UserDataConnectionErrorImageObj;
    public GameObject UserDataConnectionLoadingImageObj;
    public GameObject UserDataConnectionBtnTryAgainObj;
    /// <summary>
    /// Spinner that InvokeRotateLoadingCicle turns by 30 degrees every 0.1 s while connecting.
    /// </summary>
    public RectTransform UserDataConnectionLoadingImageTransform;
    /// <summary>
    /// blocksRaycasts is true while connecting or after an error, so the status group stops clicks
    /// from reaching the UI under it.
    /// </summary>
    public CanvasGroup UserDataConnectionCanvasGroup;

    // InGame Bottom Group
    public GameObject BtnSkill4Obj;
    public Text BtnSkill4CooldownText;
    public Image BtnSkill4CooldownImage;
    public GameObject BtnCheeseObj;
    /// <summary>
    /// Shows the cheese count; PressCheeseInGame rewrites it after each use.
    /// </summary>
    public Text BtnCheeseCountText;
    public Image BtnCheeseCooldownImage;

    // Not Fixed Variables
    public Image ImagesSettingsMusic;
    public Image ImagesSettingsSound;
    /// <summary>
    /// Volume icons: indexes 0 and 1 are sound on and off, 2 and 3 music on and off, as the two
    /// slider listeners use them, so the array needs four entries.
    /// </summary>
    public Sprite[] SpritesVolumeSettings;
    /// <summary>
    /// Paused by PressOnGoToMenuBtn when a running game goes behind the menu and played again by
    /// PressOnResume; null entries are skipped.
    /// </summary>
    public ParticleSystem[] ParticleSystemsForPause;

    // QuestionProperties
    public enum QuestionYesNoFor { None, FinishGame, ExitGame }

    #endregion
    #region Private Variables

    // Main Camera Variables
    private int _musicThemeId;

    // Settings`
    public bool SettingsLanguageEng; // Да - Английский язык, Нет - Русский язык
    /// <summary>
    /// Lets Update call LoadSettingsGame only once, on the first frame, after every Start has run
    /// and the listeners are registered.
    /// </summary>
    private bool isInitSettings;

    // Question
    public QuestionYesNoFor QuestionYesNo;

    // Input Field Properties

    // Chat Properties
    private bool isStartChatOn;
    public Toggle ToggleChat;
    public Animator ChatAnimator;
    /// <summary>
    /// Its isChatOn bool follows the chat toggle, so the highscore layout changes with the chat
    /// panel.
    /// </summary>
    public Animator CanvasHighscoresAnimator;

    // UserPanel Saving Variables
    private string xItemCount;
    /// <summary>
    /// Snapshots taken in PressOnUserPanel; InvokeUpdateHighscores compares them with the values
    /// after the panel closes to decide whether the cached top lists are stale.
    /// </summary>
    private int tempNetworth;
    private int tempGetCheeses;
    /// <summary>
    /// Tracks the buy panel so PressOnPanelBuyButtonOpen can toggle it and PressOnUserPanelOk can
    /// close it with the user panel.
    /// </summary>
    public bool IsOpenedBuyPanel;
    public bool IsOpenedUserPanel;

    // Highscore Properties
    private bool _isConnectionStatusIsError;
    /// <summary>
    /// Tab last chosen: 1 scores, 2 networth, 3 cheeses. UpdateTableHighscore treats 0, the value
    /// before any choice, as 1.
    /// </summary>
    public int HighscoreTopIndex;
    /// <summary>
    /// While true, PressOnBtnTop returns at once; nothing in this class sets it.
    /// </summary>
    public bool HighscoreTopIsLoading;
    /// <summary>
    /// True for TIMEOUT_UPDATE_TOP seconds after a top 50 request; while it is false, the next
    /// PressOnBtnTop sends a new request.
    /// </summary>
    private bool _isTimeoutForUpdateTop50;
    /// <summary>
    /// Cached top lists. Start sets them to null, which means not loaded, and UpdateTableHighscore
    /// draws nothing for a null list.
    /// </summary>
    public List<App42.ScoreRow> ListTopScores;
    public List<App42.ScoreRow> ListTopNetworth;
    public List<App42.ScoreRow> ListTopCheeses;
    private App42.ScoreRow _myScoreRow;
    private App42.ScoreRow _myNetworthRow;
    private App42.ScoreRow _myCheesesRow;
    /// <summary>
    /// The player's places in the three lists; a place above 50 adds an extra highlighted row under
    /// the top 50.
    /// </summary>
    public int MyScorePlace;
    public int MyNetworthPlace;
    public int MyCheesesPlace;
    /// <summary>
    /// Target value of ScrollbarHighscore for the automatic scroll, 1 at the top and 0 at the
    /// bottom.
    /// </summary>
    private float _scrollbarHighscorePosition;
    /// <summary>
    /// Size of the last automatic scroll step, one fortieth of the distance still left to the
    /// target.
    /// </summary>
    private float _tempHighscorePosition;

    // Bonus Message Variables
    private bool _isMessageShowed;
    /// <summary>
    /// The single waiting message that MessageShow keeps while another is on screen.
    /// _isShowMessageFromTemp marks it as filled, and further different messages are dropped until
    /// it has been shown.
    /// </summary>
    private string _messageTextEngTemp;
    private string _messageTextRusTemp;
    private float _messageTimeTemp;
    private Sprite _messageImageTemp;
    private bool _isShowMessageFromTemp;
    private int _messageSizeTemp;
    /// <summary>
    /// Set by MessageBonus. A day bonus does not raise RandomBonusItem, is recorded and synced with
    /// the server at once, and offers the x2 button.
    /// </summary>
    private bool _messageIsDayBonus;
    /// <summary>
    /// Set when a message is queued; the next InvokeMessageHide schedules InvokeMessageShowFromTemp
    /// 0.5 s later and clears this flag, so the queued message is scheduled only once.
    /// </summary>
    private bool _isWaitTurnTemp;
    /// <summary>
    /// The isClickClose argument of the queued message.
    /// </summary>
    private bool _isClickCloseTemp;
    
    // Bonus Window
    public Animator MessageBonusAnimator;
    public Text MessageBonusText;
    public GameObject MessageBonusBlockImageObj;
    /// <summary>
    /// Disabled for the time given to MessageBonus, then enabled by InvokeMessageClickCloseOnBonus
    /// so that a click closes the bonus window.
    /// </summary>
    public Button MessageBonusBlockImageButton;
    public CanvasGroup MessageBonusCanvasGroup;

    // Bonus Item on Bonus Window
    public Animator MessageShowBonusItemAnimator;
    public Image MessageShowBonusItemImage;
    public int MessageShowBonusItemCountV;
    public Text MessageShowBonusItemCountText;
    public GameObject MessageShowBonusItemGlowObj;
    public GameObject MessageShowBonusItemButtonX2Obj;

    // Message Window
    public Animator MessageShowAnimator;
    public Text MessageShowText;
    public Image MessageShowImage;
    public GameObject MessageShowBlockImageObj;
    public Button MessageShowBlockImageButton;
    public CanvasGroup MessageShowCanvasGroup;
    /// <summary>
    /// Resized for each message from its size argument by MessageShow and
    /// InvokeMessageShowFromTemp.
    /// </summary>
    public RectTransform MessageShowRectTransfCanvas;
    public RectTransform MessageShowRectTransfBack;
    public RectTransform MessageShowRectTransfText;

    // User Panel Timer Bonus Item
    public Image UserPanelTimerBonusItemCooldownImage;
    public Text UserPanelTimerBonusItemCooldownText;
    /// <summary>
    /// Length in seconds of the wait before the ad bonus can be taken again;
    /// NewTimerRandomBonusItem derives it from RandomBonusItem.
    /// </summary>
    public int TimerBonusItemMax;
    /// <summary>
    /// Counts down to 0 once a second. PressOnGetBonusItemForAds works only at 0, and
    /// InvokeBonusAnimate freezes the preview while it is above 0.
    /// </summary>
    public int TimerBonusItemCurrent;
    public float TimerBonusItemCurrentView;

    // User Panel Bonus Item
    public Animator BonusItemAnimator;
    /// <summary>
    /// Emission is on only while the bonus is available and the user panel is open;
    /// PressOnUserPanelOk and NewTimerRandomBonusItem turn it off.
    /// </summary>
    public ParticleSystem BonusItemPS2;
    /// <summary>
    /// Three preview slots filled in turn by InvokeBonusAnimate; BonusCounts needs the same three
    /// entries.
    /// </summary>
    public Image[] BonusImages;
    public Text[] BonusCounts;
    /// <summary>
    /// Next preview slot to fill, cycling 0, 1, 2.
    /// </summary>
    private int indexImage;

    // Chat
    public Text ChatLinesText;
    /// <summary>
    /// Chat lines in display order, including the player's own messages not yet confirmed by the
    /// server (IsReady false).
    /// </summary>
    public List<MessageChat> CurrentMessagesList;
    public List<MessageChat> EngMessagesList;
    public List<MessageChat> RusMessagesList;
    public InputField MessageInputField;

    // Chat Test Server Animate
    public Toggle ToggleTest;

    // Chat Other
    public bool IsBeginInputChat;

    /// <summary>
    /// When the chat list grows past this count, its oldest lines are removed on the next server
    /// batch, unless they are confirmed and arrive again in that batch.
    /// </summary>
    private const int MESSAGE_MAX_COUNT = 50;

    /// <summary>
    /// Rich-text colour tags: blue marks the player's own rows and name, red the admin name, and
    /// gray the times and unconfirmed lines.
    /// </summary>
    private const string COLOR_BLUE = "<color=#008AFFFF>";
    private const string COLOR_RED = "<color=#FF1818FF>";
    private const string COLOR_GRAY = "<color=#6A6A6AFF>";
    private const string COLOR_END = "</color>";

    /// <summary>
    /// Placeholder name. A player whose PlayerNameNotNull equals it cannot send chat messages, and
    /// an unconfirmed line stored under it still counts as the same message on a resend.
    /// </summary>
    private const string NONAME_ENG = "_noname_";

    /// <summary>
    /// Item descriptions shown by PressOnInvShowMessageAboutItem, one English and Russian pair per
    /// item; the cheese text is shown for slot index 0.
    /// </summary>
    private const string ITEM_INFO_CHEESE_ENG = "CHEESE \n\r " +
                                                "Instantly restores 2500 hp and 1000 mana \n\r " +
                                                "you can not buy, only get after view ads \n\r " +
                                                "(Cooldown 30 sec)";

    private const string ITEM_INFO_CHEESE_RUS = "CHEESE \n\r " +
                                                 "Мгновенно восстанавливает 2500 здоровья и 1000 маны \n\r " +
                                                 "нельзя купить, только получить за рекламу \n\r " +
                                                 "(Перезарядка 30 сек)";

    private const string ITEM_INFO_DUST_ENG = "DUST OF APPEARANCE \n\r " +
                                              "Shows component parts of a recipe for 20 sec \n\r " +
                                              "(Cooldown 35 sec)";

    private const string ITEM_INFO_DUST_RUS = "DUST OF APPEARANCE \n\r " +
                                               "Подсвечивает составные части собираемого рецепта на 20 сек \n\r " +
                                               "(Перезарядка 35 сек)";

    private const string ITEM_INFO_SMOKE_ENG = "SMOKE OF DECEIT \n\r " +
                                               "Disables damage for 25 seconds, " +
                                               "the effect subsides with a successful collection of the recipe \n\r " +
                                               "(Cooldown 45 sec)";

    private const string ITEM_INFO_SMOKE_RUS = "SMOKE OF DECEIT \n\r " +
                                                "Отключает урон на 25 секунд, " +
                                                "эффект спадает при удачном сборе рецепта \n\r " +
                                                "(Перезарядка 45 сек)";

    private const string ITEM_INFO_CLARITY_ENG = "CLARITY \n\r " +
                                                 "Restores 190 mana per 50 sec \n\r " +
                                                 "(+3.8 MP / sec)";

    private const string ITEM_INFO_CLARITY_RUS = "CLARITY \n\r " +
                                                  "Восстанавливает 190 маны за 50 сек \n\r " +
                                                  "(+3.8 маны / сек)";

    private const string ITEM_INFO_TANGO_ENG = "TANGO \n\r " +
                                               "Restores 115 hp per 16 sec \n\r " +
                                               "(+7.2 HP / sec)";

    private const string ITEM_INFO_TANGO_RUS = "TANGO \n\r " +
                                                "Восстанавливает 115 здоровья за 16 сек \n\r " +
                                                "(+7.2 здоровья / сек)";

    private const string ITEM_INFO_MANGO_ENG = "ENCHANTED MANGO \n\r " +
                                               "Instantly restores 120 mana, " +
                                               "passively regenerates 1 health per second \n\r " +
                                               "(the more mango, the less regen)";

    private const string ITEM_INFO_MANGO_RUS = "ENCHANTED MANGO \n\r " +
                                                "Мгновенно восстанавливает 120 маны, " +
                                                "пассивно регенерирует 1 здоровье в сек \n\r " +
                                                "(чем больше манго, тем меньше реген)";

    private const string ITEM_INFO_SALVE_ENG = "HEALING SALVE \n\r " +
                                               "Restores 400 hp per 8 sec \n\r " +
                                               "(+50 HP / sec)";

    private const string ITEM_INFO_SALVE_RUS = "HEALING SALVE \n\r " +
                                                "Восстанавливает 400 здоровья за 8 сек \n\r " +
                                                "(+50 здоровья / сек)";

    private const string ITEM_INFO_BOTTLE_ENG = "BOTTLE \n\r " +
                                        "Restores 135 hp and 70 mana per 3 sec \n\r " +
                                        "(+45 HP and +23.3 MP / sec)";

    private const string ITEM_INFO_BOTTLE_RUS = "BOTTLE \n\r " +
                                         "Восстанавливает 135 здоровья и 70 маны за 3 сек \n\r " +
                                         "(+45 здоровья и +23.3 маны / сек)";

    private const string ITEM_INFO_STICK_ENG = "MAGIC STICK \n\r " +
                                               "Activation: instantly restores 15 hp and 15 mana per charge \n\r " +
                                               "charges appear when you collect the recipe, " +
                                               "the faster you have collected the recipe, " +
                                               "the greater the chance get a charge \n\r " +
                                               "(Max of 10 charges, Cooldown 13 sec)";

    private const string ITEM_INFO_STICK_RUS = "MAGIC STICK \n\r " +
                                                "Активация: мгновенно восстанавливает 15 здоровья и 15 маны за каждый заряд \n\r " +
                                                "заряды появляются при сборке рецепта, чем быстрее вы собрали рецепт - тем больше шанс получить заряд \n\r " +
                                                "(Максимум зарядов 10, Перезарядка 13 сек)";

    private const string ITEM_INFO_WAND_ENG = "MAGIC WAND \n\r " +
                                              "Gives to 76 hp and 52 mana \n\r " +
                                              "Activation: instantly restores 15 hp and 15 mana per charge, " +
                                              "charges appear when you collect the recipe, " +
                                              "the faster you have collected the recipe, " +
                                              "the greater the chance get a charge \n\r " +
                                              "(Max of 17 charges, Cooldown 13 sec)";

    private const string ITEM_INFO_WAND_RUS = "MAGIC WAND \n\r " +
                                               "Дает 76 к здоровью и 52 к мане \n\r " +
                                               "Активация: мгновенно восстанавливает 15 здоровья и 15 маны за каждый заряд, " +
                                               "заряды появляются при сборке рецепта, " +
                                               "чем быстрее вы собрали рецепт - тем больше шанс получить заряд \n\r " +
                                               "(Максимум зарядов 17, Перезарядка 13 сек)";

    private const string ITEM_INFO_MEKANSM_ENG = "MEKANSM \n\r " +
                                                 "Gives to 95 hp, 65 mana and 4 hp regen \n\r " +
                                                 "Activation: instantly restores 250 hp, " +
                                                 "the effect gives a resistance to damage and 4 hp regen \n\r " +
                                                 "(Cooldown 65 sec)";

    private const string ITEM_INFO_MEKANSM_RUS = "MEKANSM \n\r " +
                                                  "Дает 95 к здоровью, 65 к мане и 4 к регену здоровья \n\r " +
                                                  "Активация: мгновенно восстанавливает 250 здоровья, " +
                                                  "эффект дает сопротивление к урону и 4 к регену здоровья \n\r " +
                                                  "(Перезарядка 65 сек)";

    private const string ITEM_INFO_ARCANE_ENG = "ARCANE BOOTS \n\r " +
                                                "Gives to 250 mana and speed of move items \n\r " +
                                                "Activation: instantly restores 125 mana \n\r " +
                                                "(Cooldown 55 sec)";

    private const string ITEM_INFO_ARCANE_RUS = "ARCANE BOOTS \n\r " +
                                                 "Дает 250 к мане и скорость передвижения предметов \n\r " +
                                                 "Активация: мгновенно восстанавливает 125 маны \n\r " +
                                                 "(Перезарядка 55 сек)";

    private const string ITEM_INFO_GUARDIAN_ENG = "GUARDIAN GREAVES \n\r " +
                                                  "Gives to 95 hp, 315 mana, 4 hp regen and speed of move items \n\r " +
                                                  "Activation: instantly restores 250 hp and 160 mana, " +
                                                  "the effect gives a resistance to damage and 4 hp regen (15 when hp<20%) \n\r " +
                                                  "(Cooldown 40 sec)";
    
    private const string ITEM_INFO_GUARDIAN_RUS = "GUARDIAN GREAVES \n\r " +
                                                   "Дает 95 к здоровью, 315 к мане, 4 к регену здоровья и скорость передвижения предметов \n\r " +
                                                   "Активация: мгновенно восстанавливает 250 здоровья и 160 маны, " +
                                                   "эффект дает сопротивление к урону и 4 к регену здоровья (15 при здоровье<20%) \n\r " +
                                                   "(Перезарядка 40 сек)";

    private const string ITEM_INFO_MIDAS_ENG = "HAND OF MIDAS \n\r " +
                                               "Allows you to skip the recipe and still get a reward from it in the form of score and 190 gold \n\r " +
                                               "(Cooldown 100 sec)";

    private const string ITEM_INFO_MIDAS_RUS = "HAND OF MIDAS \n\r " +
                                                "Позволяет пропустить собираемый рецепт, при этом получая за него награду в виде очков и 190 золота \n\r " +
                                                "(Перезарядка 100 сек)";

    private const string ITEM_INFO_FF_ENG = "FAERIE FIRE \n\r " +
                                            "Instantly restores 75 hp, " +
                                            "\n\r passively additional +1 scores (each) when you collect the recipe \n\r " +
                                            "(Cooldown 5 sec)";

    private const string ITEM_INFO_FF_RUS = "FAERIE FIRE \n\r " +
                                             "Мгновенно восстанавливает 75 здоровья, \n\r " +
                                             "пассивно дополнительные +1 очко (каждый) при сборке рецепта \n\r " +
                                             "(Перезарядка 5 сек)";

    #endregion

    ///////////////////////////////////////////////////////////////
    // Unity Functions
    ///////////////////////////////////////////////////////////////
    #region Unity - Vector3 Variables/Methods

    public void NewStartSurvival()
    {
        // Playsounds
        SlotManagerScript.SoundsPlayScript.PlaySelectedMusic(SoundsPlay.MusicStatus.GameEasy, 2);
        // Recording GameEasy as the in-game music status lets PressOnGoToMenuBtn and PressOnResume
        // leave the music alone unless play has changed that status.
        SlotManagerScript.SoundsPlayScript.CurrentMusicStatusInGame = SoundsPlay.MusicStatus.GameEasy;

        // The offline state is fixed at game start; ShowPanelGameResult and PressOnGameResultOk
        // read it to drop the money and ad bonuses and to save only the score locally.
        SlotManagerScript.PlayerManagerScript.IsGameOffline = !SlotManagerScript.UserDataManagerScript.IsOnline;
        GroupPanelNewGameAnimator.SetBool("isShow", false);
        // The camera starts moving to the game view. The game canvases show now, and
        // EndedMoveCamera hides the menu ones because IsGamePaused is false by the time it runs.
        MainCameraAnimator.SetBool("inGame", true);
        DoGameCanvasesVisible(true);
        SlotManagerScript.PlayerManagerScript.PlayerSpeed = 1;
        SlotManagerScript.BeginStart();
        SlotManagerScript.PlayerManagerScript.IsGamePaused = false;
        SlotManagerScript.PlayerManagerScript.IsTraining = false;
        // Survival shows its canvases, top group, HP/MP bar and inventory images; NewBtnTraining
        // sets the same objects the other way round.
        SlotManagerScript.CanvasInGameSurvival.SetActive(true);
        SlotManagerScript.CanvasInGameSurvival2.SetActive(true);
        SlotManagerScript.CanvasInGameTraining.SetActive(false);
        SlotManagerScript.GaObTopGroupSurvival.SetActive(true);
        SlotManagerScript.GaObTopGroupTraining.SetActive(false);
        SlotManagerScript.GaObBackbarHPMP.SetActive(true);
        SlotManagerScript.InvImageObj.SetActive(true);
        SlotManagerScript.InvImageMoneyObj.SetActive(true);
        // EndedMoveCamera is called by name 0.7 s later to hide the menu side.
        Invoke("EndedMoveCamera", 0.7F);
        // InitNewGame runs last, after BeginStart and after the speed, pause and training flags
        // are set.
        SlotManagerScript.PlayerManagerScript.InitNewGame();
    }

    /// <summary>
    /// Survival button: with AdsImage on, the start is handed to the ad manager's
    /// DoShowImageBeforeGameStartWithWait; otherwise NewStartSurvival runs at once.
    /// </summary>
    public void NewBtnSurvival()
    {
        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();

        if (SlotManagerScript.UserDataManagerScript.AdsImage)
        {
            SlotManagerScript.AppodealManagerScript.DoShowImageBeforeGameStartWithWait();
        }
        else
        {
            NewStartSurvival();
        }
    }

    /// <summary>
    /// Starts a training game. Item descriptions are rebuilt in the current language first, there
    /// is no ad step, IsGameOffline keeps whatever value it had, and the survival-only UI is turned
    /// off.
    /// </summary>
    public void NewBtnTraining()
    {
        // Get right language item description
        SlotManagerScript.ItemDataScript.InitAllRecipeItemDesc(SettingsLanguageEng);

        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioMenuMove.Play();
        SlotManagerScript.SoundsPlayScript.PlaySelectedMusic(SoundsPlay.MusicStatus.GameEasy, 2);
        SlotManagerScript.SoundsPlayScript.CurrentMusicStatusInGame = SoundsPlay.MusicStatus.GameEasy;
        GroupPanelNewGameAnimator.SetBool("isShow", false);
        MainCameraAnimator.SetBool("inGame", true);
        DoGameCanvasesVisible(true);
        SlotManagerScript.PlayerManagerScript.PlayerSpeed = 1;
        SlotManagerScript.BeginStart();
        SlotManagerScript.PlayerManagerScript.IsGamePaused = false;
        // IsTraining true makes PressOnYes save training stats instead of showing a result, lets
        // the user panel open during the game, and makes a language change rebuild the item
        // descriptions.
        SlotManagerScript.PlayerManagerScript.IsTraining = true;
        SlotManagerScript.CanvasInGameSurvival.SetActive(false);
        SlotManagerScript.CanvasInGameSurvival2.SetActive(false);
        SlotManagerScript.CanvasInGameTraining.SetActive(true);
        SlotManagerScript.GaObTopGroupSurvival.SetActive(false);
        SlotManagerScript.GaObTopGroupTraining.SetActive(true);
        SlotManagerScript.GaObBackbarHPMP.SetActive(false);
        SlotManagerScript.InvImageObj.SetActive(false);
        SlotManagerScript.InvImageMoneyObj.SetActive(false);
        Invoke("EndedMoveCamera", 0.7F);
        SlotManagerScript.PlayerManagerScript.InitNewGame();
    }

    /// <summary>
    /// Toggles the new-game panel, except when a started game is paused behind the menu; in that
    /// case it asks whether to finish that game.
    /// </summary>
    public void NewBtnNewGame()
    {
        // The question is asked only when both IsGamePaused and IsStarted are true; every other
        // combination toggles the panel.
        if (!this.SlotManagerScript.PlayerManagerScript.IsGamePaused || !this.SlotManagerScript.IsStarted)
        {
            // Playsounds
            SlotManagerScript.SoundsPlayScript.AudioBtnClick.Play();

            // The settings panel is closed so that only one panel is open. The sprites are read
            // back from the animator bools just set, so each button looks pressed exactly when its
            // panel is shown.
            GroupPanelNewGameAnimator.SetBool("isShow", !GroupPanelNewGameAnimator.GetBool("isShow"));
            GroupPanelSettingsAnimator.SetBool("isShow", false);
            NewBtnSettingsImage.sprite = GroupPanelSettingsAnimator.GetBool("isShow") ?
            SlotManagerScript.SpriteBtnPress : SlotManagerScript.SpriteBtnUnpress;

            NewBtnNewGameImage.sprite = GroupPanelNewGameAnimator.GetBool("isShow") ?
                SlotManagerScript.SpriteBtnPress : SlotManagerScript.SpriteBtnUnpress;

            // The toggles are synced to the stored ad settings; a toggle fires its listener only
            // when isOn actually changes.
            ToggleAdsImageBool.isOn = SlotManagerScript.UserDataManagerScript.AdsImage;
            ToggleAdsVideoBool.isOn = SlotManagerScript.UserDataManagerScript.AdsVideo;

            // All three boxes are hidden first, so CheckAdsAndSetBonuses shows only those the
            // current settings earn.
            NewGameAdsBonusBoxScoresAnimator.SetBool("isShow", false);
            NewGameAdsBonusBoxMoneyAnimator.SetBool("isShow", false);
            NewGameAdsBonusBoxItemAnimator.SetBool("isShow", false);

            CheckAdsAndSetBonuses();
        }
        else
        {
            // Playsounds
            SlotManagerScript.SoundsPlayScript.AudioBtnClick.Play();

            NewTextQuestionTxt.text = SettingsLanguageEng ? TEXT_QUESTION_ABORT_ENG : TEXT_QUESTION_ABORT_RUS;
            GroupPanelQuestionAnimator.SetBool("isShow", true);
            // PressOnYes reads this value to take the finish path.
            QuestionYesNo = QuestionYesNoFor.FinishGame;
        }
    }

    /// <summary>
    /// Toggles the settings panel and closes the new-game panel, with the same sprite rule as
    /// NewBtnNewGame.
    /// </summary>
    public void NewBtnSettings()
    {
        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioBtnClick.Play();

        GroupPanelSettingsAnimator.SetBool("isShow", !GroupPanelSettingsAnimator.GetBool("isShow"));
        GroupPanelNewGameAnimator.SetBool("isShow", false);
        NewBtnSettingsImage.sprite = GroupPanelSettingsAnimator.GetBool("isShow") ?
            SlotManagerScript.SpriteBtnPress : SlotManagerScript.SpriteBtnUnpress;

        NewBtnNewGameImage.sprite = GroupPanelNewGameAnimator.GetBool("isShow") ?
            SlotManagerScript.SpriteBtnPress : SlotManagerScript.SpriteBtnUnpress;
    }

    /// <summary>
    /// Listener of the language toggle, also fired when LoadSettingsGame sets the toggle to a new
    /// value. It translates again every text that depends on the current state, then saves the
    /// choice.
    /// </summary>
    public void EventChangeLanguageSetting(bool value)
    {
        // The field changes only when the toggle reference is set, while the TextTranslates and
        // item descriptions below use the value argument directly.
        if (ToggleLanguageBool != null)
            SettingsLanguageEng = value;

        if (TextTranslates.Length > 0)
        {
            for (int i = 0; i < TextTranslates.Length; i++)
            {
                if (TextTranslates[i] != null)
                {
                    TextTranslates[i].SetLang(value, 0);
                }
            }
        }

        // Item descriptions are rebuilt only during training, where NewBtnTraining loaded them in
        // the language chosen at that moment.
        if (SlotManagerScript.PlayerManagerScript.IsTraining)
        {
            // Get right language item description
            SlotManagerScript.ItemDataScript.InitAllRecipeItemDesc(value);

            SlotManagerScript.UpdateItemDescriptionLanguage();
        }

        // The button caption depends on whether a game is started: finish while one is, new game
        // otherwise.
        if (SlotManagerScript.IsStarted)
        {
            NewBtnNewGameText.text = SettingsLanguageEng ? TEXT_FINISHGAME_ENG : TEXT_FINISHGAME_RUS;
        }
        else
        {
            NewBtnNewGameText.text = SettingsLanguageEng ? TEXT_NEWGAME_ENG : TEXT_NEWGAME_RUS;
        }

        // Only the pending question is translated again; None leaves the question text as it is.
        switch (QuestionYesNo)
        {
            case QuestionYesNoFor.ExitGame:
                NewTextQuestionTxt.text = SettingsLanguageEng ? TEXT_QUESTION_EXIT_ENG : TEXT_QUESTION_EXIT_RUS;
                break;
            case QuestionYesNoFor.FinishGame:
                NewTextQuestionTxt.text = SettingsLanguageEng ? TEXT_QUESTION_ABORT_ENG : TEXT_QUESTION_ABORT_RUS;
                break;
        }

        // The status caption keeps its state, error or connecting, in the new language.
        if (_isConnectionStatusIsError)
        {
            UserDataConnectionStatusText.text = SettingsLanguageEng ? TEXT_CONN_ERROR_ENG : TEXT_CONN_ERROR_RUS;
        }else{
            UserDataConnectionStatusText.text = SettingsLanguageEng ? TEXT_CONNECTING_ENG : TEXT_CONNECTING_RUS;
        }

        // Stored as 1 or 0; LoadSettingsGame reads 1 as English.
        PlayerPrefs.SetInt("SettingsLanguageEng", value ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Sound slider listener. Every sound source gets value / 10 as its volume, so the default 10
    /// gives 1 and 4 gives 0.4; at 0 the icon switches to muted.
    /// </summary>
    public void EventChangeSliderSound(float valueFloat)
    {
        // The truncated int is saved and tested for zero, while the float sets the volume.
        int value = (int) valueFloat;

        foreach (var sound in SlotManagerScript.SoundsPlayScript.SoundsSource)
        {
            sound.volume = valueFloat/10;
        }

        if (value == 0)
        {
            // The sprite is assigned only when it differs; index 1 is the muted sound icon.
            if (ImagesSettingsSound != null && ImagesSettingsSound.sprite != SpritesVolumeSettings[1])
            {
                ImagesSettingsSound.sprite = SpritesVolumeSettings[1];
            }
        }
        else
        {
            if (ImagesSettingsSound != null && ImagesSettingsSound.sprite != SpritesVolumeSettings[0])
            {
                ImagesSettingsSound.sprite = SpritesVolumeSettings[0];
            }
        }

        // Saved under "SettingsSound" and read back by LoadSettingsGame on the next start.
        PlayerPrefs.SetInt("SettingsSound", value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Music slider listener, the same as the sound one but for the single music source, with icon
    /// 3 for muted and icon 2 otherwise.
    /// </summary>
    public void EventChangeSliderMusic(float valueFloat)
    {
        int value = (int)valueFloat;
        
        SlotManagerScript.SoundsPlayScript.musicSource.volume = valueFloat/10;
        
        if (value == 0)
        {
            if (ImagesSettingsMusic != null && ImagesSettingsMusic.sprite != SpritesVolumeSettings[3])
            {
                ImagesSettingsMusic.sprite = SpritesVolumeSettings[3];
            }
        }
        else
        {
            if (ImagesSettingsMusic != null && ImagesSettingsMusic.sprite != SpritesVolumeSettings[2])
            {
                ImagesSettingsMusic.sprite = SpritesVolumeSettings[2];
            }
        }

        PlayerPrefs.SetInt("SettingsMusic", value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Particles toggle listener: turns emission on or off for each listed particle system,
    /// skipping nulls, and saves 1 or 0.
    /// </summary>
    private void EventChangeParticleSetting(bool value)
    {
        foreach (var particle in PsParticles)
        {
            if (particle != null)
            {
                particle.enableEmission = value;
            }
        }

        PlayerPrefs.SetInt("SettingsParticlesOn", value ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// End-of-edit listener of the name field. The name goes into user data, which
    /// PressOnUserPanelOk sends to the server when the panel closes, and the edit button comes
    /// back.
    /// </summary>
    private void EventChangeInputFieldName(string value)
    {
        SlotManagerScript.UserDataManagerScript.PlayerName = value;
        BtnNameEdit.SetActive(true);
    }

    /// <summary>
    /// Shows the ad bonus on the new-game panel: 10 for image ads and 20 for video ads, added
    /// together, so both give 30. For example, video only shows 20 and +20%, with the item box
    /// hidden.
    /// </summary>
    private void CheckAdsAndSetBonuses()
    {
        int bonus = 0;
        bool image = SlotManagerScript.UserDataManagerScript.AdsImage;
        bool video = SlotManagerScript.UserDataManagerScript.AdsVideo;

        if (image)
        {
            bonus += 10;
        }
        if (video)
        {
            bonus += 20;
        }

        NewGameAdsBonusScoreValueText.text = bonus.ToString();
        NewGameAdsBonusMoneyValueText.text = "+" + bonus + "%";

        // Both ads show all three boxes, one ad shows score and money only, and none hides all
        // three; the three branches cover every combination.
        if (image && video)
        {
            NewGameAdsBonusBoxScoresAnimator.SetBool("isShow", true);
            NewGameAdsBonusBoxMoneyAnimator.SetBool("isShow", true);
            NewGameAdsBonusBoxItemAnimator.SetBool("isShow", true);
        }
        else
        {
            if (image || video)
            {
                NewGameAdsBonusBoxScoresAnimator.SetBool("isShow", true);
                NewGameAdsBonusBoxMoneyAnimator.SetBool("isShow", true);
                NewGameAdsBonusBoxItemAnimator.SetBool("isShow", false);
            }
        }

        if (!image && !video)
        {
            NewGameAdsBonusBoxScoresAnimator.SetBool("isShow", false);
            NewGameAdsBonusBoxMoneyAnimator.SetBool("isShow", false);
            NewGameAdsBonusBoxItemAnimator.SetBool("isShow", false);
        }
    }

    /// <summary>
    /// Image ads toggle listener. Offline the change is not stored, and UserDataLoadGood later sets
    /// the toggle from user data again.
    /// </summary>
    private void EventChangeBoolAdsImage(bool value)
    {
        if (!SlotManagerScript.UserDataManagerScript.IsOnline)
            return;
        
        // The same sound plays whether the toggle was turned on or off.
        SlotManagerScript.SoundsPlayScript.AudioAdsBad.Play();

        SlotManagerScript.UserDataManagerScript.AdsImage = value;

        CheckAdsAndSetBonuses();
    }

    /// <summary>
    /// Video ads toggle listener, with the same rules as the image one.
    /// </summary>
    private void EventChangeBoolAdsVideo(bool value)
    {
        if (!SlotManagerScript.UserDataManagerScript.IsOnline)
            return;
        
        SlotManagerScript.SoundsPlayScript.AudioAdsBad.Play();

        SlotManagerScript.UserDataManagerScript.AdsVideo = value;

        CheckAdsAndSetBonuses();
    }

    /// <summary>
    /// Count picker slider listener. When moving a stack, the slider value goes to the target slot
    /// and the source keeps the rest of StartMaxCountDrag; for example, max 5 and slider 2 leave 2
    /// in the target and 3 in the source. When selling, only the source changes and the payout
    /// preview is refreshed.
    /// </summary>
    public void EventChangeSliderSelectCountItemDrag(float valueFloat)
    {
        if (!SlotManagerScript.IsStartSell)
        {
            // Without both slot references there is nothing to split.
            if (SlotManagerScript.SlotItemCountScriptsFrom == null || SlotManagerScript.SlotItemCountScriptsTo == null)
                return;

            // ItemCount keeps the chosen count for PressOnOkPanelSelectCountItemDrag.
            ItemCount = (int) valueFloat;

            SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotCount = ItemCount;
            SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotCount = SlotManagerScript.StartMaxCountDrag -
                                                                         ItemCount;

            PanelSelectCountItemDragCountText.text = ItemCount.ToString();

            // Разряжаем или заряжаем слоты по необходимости. Съеденные не убираем количество.
            if (SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotCount < 1)
            {
                // An emptied slot is hidden; a slot still drawn with the empty sprite but now
                // holding items is shown again.
                SlotManagerScript.SlotItemCountScriptsFrom.HideItemInSlot();
            }
            else if (SlotManagerScript.SlotItemCountScriptsFrom.SlotImage.sprite ==
                     SlotManagerScript.SpriteEmptySlot)
            {
                SlotManagerScript.SlotItemCountScriptsFrom.ShowItemInSlot();
            }

            if (SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotCount < 1)
            {
                SlotManagerScript.SlotItemCountScriptsTo.HideItemInSlot();
            }
            else if (SlotManagerScript.SlotItemCountScriptsTo.SlotImage.sprite ==
                     SlotManagerScript.SpriteEmptySlot)
            {
                SlotManagerScript.SlotItemCountScriptsTo.ShowItemInSlot();
            }
        }
        else
        {
            // Selling: the source shows what would remain after the sale.
            ItemCount = (int) valueFloat;
            SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotCount = SlotManagerScript.StartMaxCountDrag -
                                                                         ItemCount;

            // The sale price is half the shop price per unit. Items 26 and 25 are bought 4 and 2
            // at a time, so their shop price is first split per unit, which gives 1/8 and 1/4.
            // Integer division runs before the multiply: shop price 200 for item 26 with 3 sold
            // gives 3 * (200 / 8) = 75.
            int costDividerOne = 2;
            if (SlotManagerScript.DragingItemId == 26)
            {
                costDividerOne = 8;
            }
            else if (SlotManagerScript.DragingItemId == 25)
            {
                costDividerOne = 4;
            }
                
            PanelSelectCountItemDragSellCostText.text =
                (ItemCount*(SlotManagerScript.ItemDataScript.GetCostItemsInShop(SlotManagerScript.DragingItemId)
                            / costDividerOne)).ToString();

            PanelSelectCountItemDragCountText.text = ItemCount.ToString();
            
            // Разряжаем или заряжаем слоты по необходимости. Съеденные не убираем количество.
            if (SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotCount < 1)
            {
                SlotManagerScript.SlotItemCountScriptsFrom.HideItemInSlot();
            }
            else if (SlotManagerScript.SlotItemCountScriptsFrom.SlotImage.sprite ==
                     SlotManagerScript.SpriteEmptySlot)
            {
                SlotManagerScript.SlotItemCountScriptsFrom.ShowItemInSlot();
            }
        }

        // HP and MP on the user panel are recomputed because the slot contents changed.
        SlotManagerScript.PlayerManagerScript.GetStatsHpMpForUserPanel();
    }

    /// <summary>
    /// Stops the automatic scroll to the player's row as soon as the user drags the table.
    /// </summary>
    private void EventBeginDragScrollRectHighscore(PointerEventData data)
    {
        CancelInvoke("InvokeHighscoreMoveToMyPlace");
    }

    /// <summary>
    /// Chat toggle listener. Offline it shows a message and turns the toggle off. That fires this
    /// listener again with false; the second call finds the same text already on screen, so
    /// MessageShow ignores it.
    /// </summary>
    private void EventChangeToggleChat(bool value)
    {
        if (!SlotManagerScript.UserDataManagerScript.IsOnline)
        {
            MessageShow("No server connection", "Нет соединения с сервером", 2, 40, SlotManagerScript.SpriteNo);
            ToggleChat.isOn = false;
            return;
        }
        SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();
        // Online, the chat panel and the highscore layout follow the toggle, and the state is
        // saved for the next start.
        ChatAnimator.SetBool("isShow", value);
        CanvasHighscoresAnimator.SetBool("isChatOn", value);
        PlayerPrefs.SetInt("ChatOn", value ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Count chosen in the count picker. Each set encodes the number's text with B64X.Encode into
    /// xItemCount, and each get decodes it and parses the result with Convert.ToInt32.
    /// </summary>
    public int ItemCount
    {
        get { return System.Convert.ToInt32(B64X.Decode(this.xItemCount)); }
        set { this.xItemCount = B64X.Encode(value.ToString()); }
    }

    // Use this for initialization
    private void Start()
    {
        // Only one touch is read, so a second finger cannot act on the UI at the same time.
        Input.multiTouchEnabled = false;

        // Listeners are added in code. LoadSettingsGame, run later from the first Update, relies
        // on them to apply the loaded values.
        ToggleLanguageBool.onValueChanged.AddListener(EventChangeLanguageSetting);
        ToggleParticlesBool.onValueChanged.AddListener(EventChangeParticleSetting);
        SliderMusicValue.onValueChanged.AddListener(EventChangeSliderMusic);
        SliderSoundValue.onValueChanged.AddListener(EventChangeSliderSound);
        ToggleAdsImageBool.onValueChanged.AddListener(EventChangeBoolAdsImage);
        ToggleAdsVideoBool.onValueChanged.AddListener(EventChangeBoolAdsVideo);
        UserPanelInputFieldName.onEndEdit.AddListener(EventChangeInputFieldName);
        PanelSelectCountItemDragSlider.onValueChanged.AddListener(EventChangeSliderSelectCountItemDrag);

        ToggleChat.onValueChanged.AddListener(EventChangeToggleChat);

        // The chat lists start empty; SetGettedMessagesInChat treats an empty CurrentMessagesList
        // as the first batch and shifts its times.
        CurrentMessagesList = new List<MessageChat>();
        EngMessagesList = new List<MessageChat>();
        RusMessagesList = new List<MessageChat>();
        // Null marks the top lists as not loaded, which PressOnBtnTop and UpdateTableHighscore
        // check.
        ListTopScores = null;
        ListTopNetworth = null;
        ListTopCheeses = null;
    }

    public void InvokeSetTimeoutForUpdateTop50()
    {
        // Called TIMEOUT_UPDATE_TOP seconds after a fetch to let the top 50 be requested again.
        _isTimeoutForUpdateTop50 = false;
    }

    // QUESTIONS YES/NO
    public void PressOnYes()
    {
        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioBtnClick.Play();

        // Finish path. A survival game with any score or money goes to the result panel, through a
        // video ad when AdsVideo is on; with nothing earned it is just aborted. Training saves its
        // own stats and is aborted.
        if (QuestionYesNo == QuestionYesNoFor.FinishGame)
        {
            if (!SlotManagerScript.PlayerManagerScript.IsTraining)
            {
                // Earnings mean a nonzero score or nonzero money.
                if (SlotManagerScript.PlayerManagerScript.CurrentScore != 0 || SlotManagerScript.PlayerManagerScript.CurrentMoney != 0)
                {
                    if (SlotManagerScript.UserDataManagerScript.AdsVideo)
                    {
                        // DoShowVideoBeforeResultGamePanelWithWait is called instead of
                        // ShowPanelGameResult.
                        SlotManagerScript.AppodealManagerScript.DoShowVideoBeforeResultGamePanelWithWait();
                    }
                    else
                    {
                        ShowPanelGameResult();
                    }
                }
                else
                {
                    SlotManagerScript.DoAbortGame();
                }
            }
            else
            {
                SaveGameResultTraining();
                SlotManagerScript.DoAbortGame();
            }

            // Whatever branch ran, the game is marked as not started and the menu goes back to its
            // no-game look.
            SlotManagerScript.IsStarted = false;
            GroupPanelQuestionAnimator.SetBool("isShow", false);
            NewBtnNewGameText.text = SettingsLanguageEng ? TEXT_NEWGAME_ENG : TEXT_NEWGAME_RUS;
            NewBtnNewGameImage.sprite = SlotManagerScript.SpriteBtnUnpress;
            NewBtnResumeObj.SetActive(false);
        }

        // Exit path: every branch quits, and a survival game with earnings is saved first with the
        // image bonus.
        if (QuestionYesNo == QuestionYesNoFor.ExitGame)
        {
            if (!SlotManagerScript.PlayerManagerScript.IsTraining)
            {
                if (SlotManagerScript.PlayerManagerScript.CurrentScore != 0 || SlotManagerScript.PlayerManagerScript.CurrentMoney != 0)
                {
                    SlotManagerScript.UserDataManagerScript.AdsVideo = false;
                    // The results, with the image bonus, are added and sent once, then the game
                    // quits as it does without earnings.
                    FinishGameAndSendSilentUserData();
                    DoExit();
                }
                else
                {
                    DoExit();
                }
            }
            else
            {
                DoExit();
            }
        }
    }

    /// <summary>
    /// Closes the question and forgets the pending action, so a later language switch does not
    /// change the question text.
    /// </summary>
    public void PressOnNo()
    {
        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioBtnClick.Play();

        GroupPanelQuestionAnimator.SetBool("isShow", false);
        QuestionYesNo = QuestionYesNoFor.None;
    }

    /// <summary>
    /// Applies only the image ad bonus, a factor of 1.1 when IsImageShowed, and truncates: score
    /// 250 becomes 275, while 7 stays 7. The results are then added to the totals and saved through
    /// SaveGameResult, which also sends them.
    /// </summary>
    public void FinishGameAndSendSilentUserData()
    {
        var image = SlotManagerScript.AppodealManagerScript.IsImageShowed;

        float bonus = 1f;

        if (image)
        {
            bonus += 0.1f;
        }

        SlotManagerScript.PlayerManagerScript.CurrentScore = (int)(SlotManagerScript.PlayerManagerScript.CurrentScore * bonus);
        SlotManagerScript.PlayerManagerScript.CurrentMoney = (int)(SlotManagerScript.PlayerManagerScript.CurrentMoney * bonus);

        SlotManagerScript.UserDataManagerScript.AddToTotalScores(SlotManagerScript.PlayerManagerScript.CurrentScore, SlotManagerScript.PlayerManagerScript.CurrentMoney);

        SaveGameResult();
    }

    public void PressOnResume()
    {
        // Stays true until EndedMoveCamera sets it false 0.7 s later.
        IsMoved = true;

        // Resumed music is needed only if the in-game status changed, because PressOnGoToMenuBtn
        // switched to GameEasy music only in that case.
        if (SlotManagerScript.SoundsPlayScript.CurrentMusicStatusInGame != SoundsPlay.MusicStatus.GameEasy)
            SlotManagerScript.SoundsPlayScript.PlayResumedMusic(1);

        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioMenuMove.Play();

        MainCameraAnimator.SetBool("inGame", true);
        DoGameCanvasesVisible(true);
        // Unpausing before EndedMoveCamera runs makes it hide the menu side.
        SlotManagerScript.PlayerManagerScript.IsGamePaused = false;

        // Particles paused on the way to the menu are played again; the others are left alone.
        foreach (ParticleSystem particle in ParticleSystemsForPause)
        {
            if (particle != null)
                if (particle.isPaused)
                    particle.Play();
        }

        Invoke("EndedMoveCamera", 0.7F);
    }

    /// <summary>
    /// Exit button: with a started game it asks first; otherwise the app quits at once.
    /// </summary>
    public void PressOnExit()
    {
        if (SlotManagerScript.IsStarted)
        {
            // Playsounds
            SlotManagerScript.SoundsPlayScript.AudioBtnClick.Play();

            NewTextQuestionTxt.text = SettingsLanguageEng ? TEXT_QUESTION_EXIT_ENG : TEXT_QUESTION_EXIT_RUS;
            QuestionYesNo = QuestionYesNoFor.ExitGame;
            GroupPanelQuestionAnimator.SetBool("isShow", true);
        }
        else
        {
            DoExit();
        }
    }

    /// <summary>
    /// Application.Quit closes the player; it does nothing in the editor.
    /// </summary>
    public void DoExit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Moves a running game behind the menu, but only when the game is not already paused and
    /// IsDoReincAegis is false.
    /// </summary>
    public void PressOnGoToMenuBtn()
    {
        if (!SlotManagerScript.PlayerManagerScript.IsGamePaused && !SlotManagerScript.IsDoReincAegis)
        {
            IsMoved = true;

            // The new-game button now offers to finish the game, and Resume appears.
            NewBtnNewGameImage.sprite = SlotManagerScript.SpriteBtnUnpress;
            NewBtnNewGameText.text = (SettingsLanguageEng ? TEXT_FINISHGAME_ENG : TEXT_FINISHGAME_RUS);
            NewBtnResumeObj.SetActive(true);

            MainCameraAnimator.SetBool("inGame", false);
            DoMenuCanvasesVisible(true);

            // Playsounds
            SlotManagerScript.SoundsPlayScript.AudioMenuMove.Play();
            // GameEasy music plays in the menu, unless GameEasy is already the in-game status.
            if (SlotManagerScript.SoundsPlayScript.CurrentMusicStatusInGame != SoundsPlay.MusicStatus.GameEasy)
                SlotManagerScript.SoundsPlayScript.PlaySelectedMusic(SoundsPlay.MusicStatus.GameEasy, 0.6f);
            // Pausing before EndedMoveCamera runs makes it hide the game side.
            SlotManagerScript.PlayerManagerScript.IsGamePaused = true;

            // Playing particles are paused for the menu; PressOnResume plays them again.
            foreach (ParticleSystem particle in ParticleSystemsForPause)
            {
                if (particle != null)
                    if (particle.isPlaying)
                        particle.Pause();
            }

            Invoke("EndedMoveCamera", 0.7F);
        }
    }

    /// <summary>
    /// Fills and shows the result panel. Offline it shows only the game numbers. Online, the image
    /// and video icons are revealed at 2 and 3 s and, if any ad was shown, the multipliers are
    /// applied at 4 s; the numbers written here keep their unmultiplied values.
    /// </summary>
    public void ShowPanelGameResult()
    {
        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioPanelResultGame.Play();

        // Stays true until PressOnGameResultOk clears it.
        SlotManagerScript.PlayerManagerScript.IsGameResultPanelShow = true;

        PanelGameResultObj.SetActive(true);
        PanelGameResultAnimator.SetBool("isShow", true);
        PanelGameResultCurrentScoreText.text = SlotManagerScript.PlayerManagerScript.CurrentScore.ToString();
        PanelGameResultCurrentMoneyText.text = SlotManagerScript.PlayerManagerScript.CurrentMoney.ToString();
        PanelGameResultCurrentMaxInARowText.text = SlotManagerScript.PlayerManagerScript.MaxInARow.ToString();
        TimeSpan t = TimeSpan.FromSeconds(SlotManagerScript.PlayerManagerScript.GameTime);
        // GameTime in seconds is shown as h:mm:ss; for example, 3725 gives 1:02:05.
        PanelGameResultCurrentGameTimeText.text = string.Format("{0}:{1:00}:{2:00}", t.Hours, t.Minutes, t.Seconds);
        PanelGameResultCurrentCreatedText.text = SlotManagerScript.PlayerManagerScript.Created.ToString();

        // Offline games show the no-connection group and hide the ad group and the money line.
        PanelGameResultNoConnectGroup.SetActive(SlotManagerScript.PlayerManagerScript.IsGameOffline);
        PanelGameResultAdsGroup.SetActive(!SlotManagerScript.PlayerManagerScript.IsGameOffline);
        PanelGameResultCurrentMoneyObj.SetActive(!SlotManagerScript.PlayerManagerScript.IsGameOffline);

        if (SlotManagerScript.PlayerManagerScript.IsGameOffline)
            return;

        var image = SlotManagerScript.AppodealManagerScript.IsImageShowed;
        var video = SlotManagerScript.AppodealManagerScript.IsVideoShowed;

        // Both icons start as the no sprite and are then set from whether each ad was shown.
        PanelGameResultAdsImageImage.sprite = SlotManagerScript.SpriteNo;
        PanelGameResultAdsVideoImage.sprite = SlotManagerScript.SpriteNo;

        Invoke("InvokeShowAdsImage", 2f);
        Invoke("InvokeShowAdsVideo", 3f);

        PanelGameResultAdsImageBonusFlyTextObj.SetActive(image);
        PanelGameResultAdsImageImage.sprite = image ? SlotManagerScript.SpriteAlreadyExist : SlotManagerScript.SpriteNo;

        PanelGameResultAdsVideoBonusFlyTextObj.SetActive(video);
        PanelGameResultAdsVideoImage.sprite = video ? SlotManagerScript.SpriteAlreadyExist : SlotManagerScript.SpriteNo;

        // With no ad shown, the multiplier step is never scheduled.
        if (image || (video))
        {
            Invoke("InvokeAddScoreAndMoneyAdsBonuses", 4f);
        }
    }

    /// <summary>
    /// Click-to-close message, scheduled 1 s after OK when both ads earned a cheese.
    /// </summary>
    private void InvokeShowMessageAboutGiveCheese()
    {
        MessageShow("Congratulations! \n\r You got CHEESE", 
            "Поздравляем! \n\r Вы получили СЫР", 
            1, 45, SlotManagerScript.SpriteCheesePresent, true);
    }

    /// <summary>
    /// OK on the result panel: saves the results, closes the panel and aborts the game; the panel
    /// object is switched off 2 s later.
    /// </summary>
    public void PressOnGameResultOk()
    {
        // Offline, only the score is added to ScoreTotal and saved locally; money, cheese and
        // server sync are skipped.
        if (SlotManagerScript.PlayerManagerScript.IsGameOffline)
        {
            SlotManagerScript.UserDataManagerScript.ScoreTotal += SlotManagerScript.PlayerManagerScript.CurrentScore;
            SlotManagerScript.UserDataManagerScript.SaveUserDataToLocal();
        }
        else
        {
            var image = SlotManagerScript.AppodealManagerScript.IsImageShowed;
            var video = SlotManagerScript.AppodealManagerScript.IsVideoShowed;

            // Showing both ads earns one cheese, counted in Cheeses and in GetCheeses; the cheeses
            // top list ranks by GetCheeses.
            if (image && video)
            {
                // Cheese Give
                SlotManagerScript.UserDataManagerScript.GetCheeses++;
                SlotManagerScript.UserDataManagerScript.Cheeses++;

                Invoke("InvokeShowMessageAboutGiveCheese", 1f);
            }
            // Playsounds
            SlotManagerScript.SoundsPlayScript.AudioCoinsBig.Play();

            // AddToTotalScores takes the score and money as they are now, including the ad
            // multiplier if InvokeAddScoreAndMoneyAdsBonuses has already run.
            SlotManagerScript.UserDataManagerScript.AddToTotalScores(SlotManagerScript.PlayerManagerScript.CurrentScore,
                SlotManagerScript.PlayerManagerScript.CurrentMoney);

            SaveGameResult();
        }

        // Close panel
        PanelGameResultAnimator.SetBool("isShow", false);

        PanelGameResultAdsBonusBoxScoresAnimator.SetBool("isShow", false);
        PanelGameResultAdsBonusBoxMoneyAnimator.SetBool("isShow", false);
        PanelGameResultAdsBonusBoxItemAnimator.SetBool("isShow", false);

        PanelGameResultAdsImageObj.SetActive(false);
        PanelGameResultAdsVideoObj.SetActive(false);

        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioMenuMove.Play();
        // The game is ended: not started, not paused, aborted, and the result flag is cleared.
        SlotManagerScript.IsStarted = false;
        SlotManagerScript.PlayerManagerScript.IsGamePaused = false;
        SlotManagerScript.DoAbortGame();
        SlotManagerScript.PlayerManagerScript.IsGameResultPanelShow = false;
        // InvokeSetNotActivePanelGameResult switches the object off 2 s later and refreshes the
        // top table.
        Invoke("InvokeSetNotActivePanelGameResult", 2f);
    }

    /// <summary>
    /// Reveals the image ad icon; when that ad was shown, the boxes show 10 and +10%.
    /// </summary>
    private void InvokeShowAdsImage()
    {
        PanelGameResultAdsImageObj.SetActive(true);

        if (SlotManagerScript.AppodealManagerScript.IsImageShowed)
        {
            PanelGameResultAdsBonusScoreValueText.text = "10";
            PanelGameResultAdsBonusMoneyValueText.text = "+10%";
            PanelGameResultAdsBonusBoxScoresAnimator.SetBool("isShow", true);
            PanelGameResultAdsBonusBoxMoneyAnimator.SetBool("isShow", true);
            SlotManagerScript.SoundsPlayScript.AudioAdsGood.Play();
        }
        else
        {
            SlotManagerScript.SoundsPlayScript.AudioAdsBad.Play();
        }
    }

    /// <summary>
    /// Reveals the video icon. The texts add both bonuses, 20 for video plus 10 if the image ad was
    /// shown, so both give 30 and +30%; only both ads show the item box.
    /// </summary>
    private void InvokeShowAdsVideo()
    {
        PanelGameResultAdsVideoObj.SetActive(true);

        if (SlotManagerScript.AppodealManagerScript.IsVideoShowed)
        {
            PanelGameResultAdsBonusScoreValueText.text = ((SlotManagerScript.AppodealManagerScript.IsImageShowed ? 10 : 0) + 20).ToString();
            PanelGameResultAdsBonusMoneyValueText.text = "+" + ((SlotManagerScript.AppodealManagerScript.IsImageShowed ? 10 : 0) + 20) + "%";
            PanelGameResultAdsBonusBoxScoresAnimator.SetBool("isShow", true);
            PanelGameResultAdsBonusBoxMoneyAnimator.SetBool("isShow", true);
            SlotManagerScript.SoundsPlayScript.AudioAdsGood.Play();
        }
        else
        {
            SlotManagerScript.SoundsPlayScript.AudioAdsBad.Play();
        }

        if (SlotManagerScript.AppodealManagerScript.IsImageShowed && SlotManagerScript.AppodealManagerScript.IsVideoShowed)
        {
            PanelGameResultAdsBonusBoxItemAnimator.SetBool("isShow", true);
        }
    }

    /// <summary>
    /// End of a game: the labels go back to new game. With earnings, the result follows, through a
    /// video ad when AdsVideo is on; without earnings, the camera goes to the menu and no result is
    /// shown.
    /// </summary>
    public void DoBeforeEndGame()
    {
        NewBtnNewGameText.text = SettingsLanguageEng ? TEXT_NEWGAME_ENG : TEXT_NEWGAME_RUS;
        NewBtnNewGameImage.sprite = SlotManagerScript.SpriteBtnUnpress;
        NewBtnResumeObj.SetActive(false);

        if (SlotManagerScript.PlayerManagerScript.CurrentScore != 0 || SlotManagerScript.PlayerManagerScript.CurrentMoney != 0)
        {
            if (SlotManagerScript.UserDataManagerScript.AdsVideo)
            {
                SlotManagerScript.AppodealManagerScript.DoShowVideoBeforeResultGamePanelWithWait();
            }
            else
            {
                MoveCamAndShowResultGame();
            }
        }
        else
        {
            // Playsounds
            SlotManagerScript.SoundsPlayScript.AudioMenuMove.Play();

            MainCameraAnimator.SetBool("inGame", false);
            DoMenuCanvasesVisible(true);
            Invoke("EndedMoveCamera", 0.7F);
        }
    }

    /// <summary>
    /// The result panel appears 1 s after the camera starts back to the menu.
    /// </summary>
    public void MoveCamAndShowResultGame()
    {
        MoveCameraToMainMenuResultGame();
        Invoke("ShowPanelGameResult", 1);
    }

    /// <summary>
    /// Starts the camera back to the menu with the menu canvases shown; EndedMoveCamera then hides
    /// the game side if the game is paused, or the menu side otherwise.
    /// </summary>
    public void MoveCameraToMainMenuResultGame()
    {
        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioMenuMove.Play();

        IsMoved = true;
        DoMenuCanvasesVisible(true);
        MainCameraAnimator.SetBool("inGame", false);
        Invoke("EndedMoveCamera", 0.7F);
    }

    #endregion
    #region Unity - Float Variables/Methods

    /// <summary>
    /// Multiplies score and money by 1, plus 0.1 for an image ad and 0.2 for a video ad,
    /// truncating. For example, score 500 with video only becomes 600, and 7 with the image only
    /// stays 7.
    /// </summary>
    public void InvokeAddScoreAndMoneyAdsBonuses()
    {
        // Playsounds
        SlotManagerScript.SoundsPlayScript.Audiocoins.Play();

        var image = SlotManagerScript.AppodealManagerScript.IsImageShowed;
        var video = SlotManagerScript.AppodealManagerScript.IsVideoShowed;

        float bonus = 1f;

        if (image)
        {
            bonus += 0.1f;
        }
        if (video)
        {
            bonus += 0.2f;
        }

        SlotManagerScript.PlayerManagerScript.CurrentScore = (int)(SlotManagerScript.PlayerManagerScript.CurrentScore * bonus);
        SlotManagerScript.PlayerManagerScript.CurrentMoney = (int)(SlotManagerScript.PlayerManagerScript.CurrentMoney * bonus);
    
    }

    /// <summary>
    /// Switches the result panel off and refreshes the tab chosen last.
    /// </summary>
    private void InvokeSetNotActivePanelGameResult()
    {
        PanelGameResultObj.SetActive(false);

        PressOnBtnTop(HighscoreTopIndex);
    }

    /// <summary>
    /// Survival bookkeeping in this order: created count, game count and time, best score if
    /// beaten, inventory returned from the game, local save, networth recomputed, then the send to
    /// the server.
    /// </summary>
    private void SaveGameResult()
    {
        SlotManagerScript.UserDataManagerScript.Created += SlotManagerScript.PlayerManagerScript.Created;
        SlotManagerScript.UserDataManagerScript.GamesSurvival++;
        SlotManagerScript.UserDataManagerScript.TimeSurvival += SlotManagerScript.PlayerManagerScript.GameTime;
        
        // The best score only rises; a tie leaves it as it is.
        if (SlotManagerScript.UserDataManagerScript.BestScore < SlotManagerScript.PlayerManagerScript.CurrentScore)
        {
            SlotManagerScript.UserDataManagerScript.BestScore = SlotManagerScript.PlayerManagerScript.CurrentScore;
        }

        SlotManagerScript.ReturnInvFromGameToUserData();

        SlotManagerScript.UserDataManagerScript.SaveGameResultSurvival();
        SlotManagerScript.UserDataManagerScript.RecalculateNetworth();
        SlotManagerScript.App42Script.SendUpdateUserData();
    }

    /// <summary>
    /// Training bookkeeping: the same counters in their training forms, with no best score,
    /// inventory return or networth step.
    /// </summary>
    private void SaveGameResultTraining()
    {
        SlotManagerScript.UserDataManagerScript.Created += SlotManagerScript.PlayerManagerScript.Created;
        SlotManagerScript.UserDataManagerScript.GamesTraining++;
        SlotManagerScript.UserDataManagerScript.TimeTraining += SlotManagerScript.PlayerManagerScript.GameTime;

        SlotManagerScript.UserDataManagerScript.SaveGameResultTraining();
        SlotManagerScript.App42Script.SendUpdateUserData();
    }

    #endregion
    #region Unity - Int Variables/Methods

    // Update is called once per frame
    private void Update()
    {
        // Settings load on the first frame instead of in Start, so the listeners from Start are in
        // place and setting each control applies it.
        if (!isInitSettings)
        {
            LoadSettingsGame();
            isInitSettings = true;
        }
    }

    #endregion
    #region Unity - Bool Variables/Methods

    /// <summary>
    /// Camera move finished: the side the camera left is hidden, which is the menu when a game is
    /// running and the game when it is paused.
    /// </summary>
    public void EndedMoveCamera()
    {
        IsMoved = false;

        if (!SlotManagerScript.PlayerManagerScript.IsGamePaused)
        {
            DoMenuCanvasesVisible(false);
        }
        else
        {
            DoGameCanvasesVisible(false);
        }
    }

    // Main Window
    public void LoadSettingsGame()
    {
        // Defaults when nothing is saved: English, particles on, music and sound at 10. Setting
        // each control fires its listener when the value changes, and the listener applies and
        // saves it.
        if (PlayerPrefs.HasKey("SettingsLanguageEng"))
        {
            bool value = (PlayerPrefs.GetInt("SettingsLanguageEng") == 1);
            ToggleLanguageBool.isOn = value;
            // Assigning the field as well covers a toggle that already had this value and so fired
            // no event.
            SettingsLanguageEng = value;
        }
        else
        {
            ToggleLanguageBool.isOn = true;
            SettingsLanguageEng = true;
        }

        if (PlayerPrefs.HasKey("SettingsParticlesOn"))
        {
            bool value = (PlayerPrefs.GetInt("SettingsParticlesOn") == 1);
            ToggleParticlesBool.isOn = value;
        }
        else
        {
            ToggleParticlesBool.isOn = true;
        }

        if (PlayerPrefs.HasKey("SettingsMusic"))
        {
            int value = PlayerPrefs.GetInt("SettingsMusic");
            SliderMusicValue.value = value;
        }
        else
        {
            SliderMusicValue.value = 10;
        }

        if (PlayerPrefs.HasKey("SettingsSound"))
        {
            int value = PlayerPrefs.GetInt("SettingsSound");
            SliderSoundValue.value = value;
        }
        else
        {
            SliderSoundValue.value = 10;
        }

        // The chat state is only remembered here; UserDataLoadGood turns the chat on once the
        // server answers.
        if (PlayerPrefs.HasKey("ChatOn"))
        {
            bool value = (PlayerPrefs.GetInt("ChatOn") == 1);
            isStartChatOn = value;
        }

        PlayerPrefs.Save();

        // InvokeGetUserData asks App42Script for the user data.
        Invoke("InvokeGetUserData", 0);
    }

    /// <summary>
    /// Shared by the first load and PressOnUserDataLoadTryAgain.
    /// </summary>
    public void InvokeGetUserData()
    {
        SlotManagerScript.App42Script.GetUserData();
    }

    // UserPanel
    public void PressOnUserPanel()
    {
        // During a started survival game the panel stays closed; training allows it.
        if (!SlotManagerScript.PlayerManagerScript.IsTraining && SlotManagerScript.IsStarted)
        {
            MessageShow("During the game the player panel not available", 
                "Во время игры панель игрока недоступна",
                2, 40, SlotManagerScript.SpriteNo);
            return;
        }

        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioCameraMove.Play();

        GroupPanelNewGameAnimator.SetBool("isShow", false);
        GroupPanelSettingsAnimator.SetBool("isShow", false);
        NewBtnSettingsImage.sprite = SlotManagerScript.SpriteBtnUnpress;
        NewBtnNewGameImage.sprite = SlotManagerScript.SpriteBtnUnpress;

        // The panel button stays disabled until PressOnUserPanelOk enables it again.
        BtnUserPanel.enabled = false;

        UserPanelAnimator.Play("UserPanelShow");

        // Name Check
        if (string.IsNullOrEmpty(UserPanelPlayerName.text))
        {
            // With no name, the field is enabled and focused at once; otherwise the edit button is
            // offered.
            UserPanelPlayerName.enabled = true;
            UserPanelPlayerName.ActivateInputField();
            BtnNameEdit.SetActive(false);
        }
        else
        {
            BtnNameEdit.SetActive(true);
        }

        SlotManagerScript.UserDataManagerScript.CheckLevelUpCount();
        IsOpenedUserPanel = true;

        // Bonus preview ticks every second, starting after 0.5 s; PressOnUserPanelOk cancels them.
        InvokeRepeating("InvokeBonusAnimate", 0.5f, 1);

        indexImage = 0;

        // Networth snapshot: money, the value of the items and 500 per cheese. For example, 1000
        // money, 800 in items and 2 cheeses give 2800; InvokeUpdateHighscores compares it with
        // Networth after the panel closes.
        tempNetworth = SlotManagerScript.UserDataManagerScript.Money +
                     SlotManagerScript.GetCostAllUserItems() + (SlotManagerScript.UserDataManagerScript.Cheeses*500);
        tempGetCheeses = SlotManagerScript.UserDataManagerScript.GetCheeses;
    }

    private void HideUserPanelElements()
    {
        BtnUserPanel.enabled = true;
        SlotManagerScript.UserDataManagerScript.CheckLevelUpCount();
    }

    /// <summary>
    /// Closes the user panel unless the count picker is open; the bonus preview stops in either
    /// case.
    /// </summary>
    public void PressOnUserPanelOk()
    {
        CancelInvoke("InvokeBonusAnimate");
        BonusItemPS2.enableEmission = false;

        // While the count picker is open, the panel stays up until OK or No is pressed there.
        if (SlotManagerScript.IsStartSelectCountInPanel)
            return;

            IsOpenedUserPanel = false;

            // Playsounds
            SlotManagerScript.SoundsPlayScript.AudioUserPanelClose.Play();
            
            BtnUserPanel.enabled = true;
            UserPanelAnimator.Play("UserPanelHide");
            UserPanelPlayerName.enabled = false;
            BtnNameEdit.SetActive(false);

            // An open buy panel closes with the user panel.
            if (IsOpenedBuyPanel)
            {
                PanelBuyAnimator.SetBool("isShow", false);
                IsOpenedBuyPanel = false;
            }

            // Update items save
            SlotManagerScript.UpdateItemsInUserData();
            // Items are copied into user data before the networth is recomputed and the data is
            // sent.
            SlotManagerScript.UserDataManagerScript.RecalculateNetworth();
            // Отправка данных в облако
            SlotManagerScript.App42Script.SendUpdateUserData();
            SlotManagerScript.UserDataManagerScript.AfterCloseUserPanel();

            // One second later the top table is refreshed, with the lists reloaded if the networth
            // or cheese count changed.
            Invoke("InvokeUpdateHighscores", 1f);
    }

    private void InvokeUpdateHighscores()
    {
        // A change in networth or GetCheeses since the panel opened clears the timeout, so
        // PressOnBtnTop requests fresh lists.
        if (tempNetworth != SlotManagerScript.UserDataManagerScript.Networth ||
            tempGetCheeses != SlotManagerScript.UserDataManagerScript.GetCheeses)
        {
            _isTimeoutForUpdateTop50 = false; // Необходимо перезагрузить топ лист
        }

        PressOnBtnTop(HighscoreTopIndex);
    }

    #endregion

    ///////////////////////////////////////////////////////////////
    // Game Functions
    ///////////////////////////////////////////////////////////////
    #region Game - GameObject Variables/Methods

    // Edit Name
    public void PressOnInputFieldName()
    {
        // Edit button: hides itself and focuses the name field; EventChangeInputFieldName shows it
        // again once editing ends.
        BtnNameEdit.SetActive(false);
        UserPanelPlayerName.enabled = true;
        UserPanelPlayerName.ActivateInputField();
    }

    // Panel In Game
    public void PressSkill4InGame()
    {
        // The fourth skill fires only when IsDoReincAegis is false, the game is not paused and
        // cooldown 777 is ready; a cooldown denial only plays a sound.
        if (!SlotManagerScript.IsDoReincAegis)
        {
            if (!SlotManagerScript.PlayerManagerScript.IsGamePaused)
            {
                // if cooldown not ok - are not enable
                if (!SlotManagerScript.GetCooldownById(777))
                {
                    // Playsounds
                    SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                    return;
                }

                // CheckAndStopInviz runs before the effect is added.
                SlotManagerScript.PlayerManagerScript.CheckAndStopInviz();
                // Playsounds
                SlotManagerScript.SoundsPlayScript.AudioSkill4.Play();
                Debug.Log("Включен ульт Алхимика");
                SlotManagerScript.PlayerManagerScript.AddPlayerEffect(777, new Vector3());
                // The cooldown starts only after the effect has been added.
                SlotManagerScript.SetCooldownById(777);
            }
        }
    }

    public void PressCheeseInGame()
    {
        // Cheese use, with the same guards and with effect and cooldown id 29; each use spends one
        // cheese.
        if (!SlotManagerScript.IsDoReincAegis)
        {
            if (!SlotManagerScript.PlayerManagerScript.IsGamePaused)
            {
                // if cooldown not ok - are not enable
                if (!SlotManagerScript.GetCooldownById(29))
                {
                    // Playsounds
                    SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                    return;
                }

                SlotManagerScript.PlayerManagerScript.CheckAndStopInviz();
                // Playsounds
                SlotManagerScript.SoundsPlayScript.AudioitemCheese.Play();
                Debug.Log("Съеден сыр");
                SlotManagerScript.PlayerManagerScript.AddPlayerEffect(29, new Vector3());
                SlotManagerScript.SetCooldownById(29);
                // Tested before the decrement: with 1 cheese the button hides, then the count
                // drops to 0.
                if (SlotManagerScript.UserDataManagerScript.Cheeses == 1)
                {
                    BtnCheeseObj.SetActive(false);
                }
                SlotManagerScript.UserDataManagerScript.Cheeses--;

                BtnCheeseCountText.text = SlotManagerScript.UserDataManagerScript.Cheeses.ToString();
            }
        }
    }

    // Panel Root
    public void OpenPanelSelectCountItemDrag(int maxCount)
    {
        // Opens the count picker. When moving, both slots are cached for a cancel and the target
        // takes the dragged id; when selling, only the source is cached. maxCount is the largest
        // count the slider allows.
        if (!SlotManagerScript.IsStartSell)
        {
            // Кешируем старые значения на случай отмены
            SlotManagerScript.SlotItemCountFromForCancel = SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotCount;
            SlotManagerScript.SlotItemCountToForCancel = SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotCount;
            SlotManagerScript.SlotItemIdFromForCancel = SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotId;
            SlotManagerScript.SlotItemIdToForCancel = SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotId;

            // Запоминаем начальное максимальное значение
            SlotManagerScript.StartMaxCountDrag = maxCount;

            // Получаем что перетаскиваем
            SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotId = SlotManagerScript.DragingItemId;

            // The sell cost text is hidden when moving.
            PanelSelectCountItemDragCountMaxText.text = maxCount.ToString();
            PanelSelectCountItemDragSellCostText.enabled = false;
            // Если у нас есть перетаскиваемые предметы в слоте и не идет перемещение слот-слот, тогда заполняем значения по максимуму
            if (SlotManagerScript.ItemCountInDragSlot > 0 && !SlotManagerScript.IsSlotItemToOtherItem)
            {
                // A slot that already holds dragged items starts the slider there: 3 of 5 puts
                // both the slider and the target at 3. maxValue is set before value, so the value
                // is not clamped to the old maximum.
                PanelSelectCountItemDragCountText.text = SlotManagerScript.ItemCountInDragSlot.ToString();

                PanelSelectCountItemDragSlider.maxValue = maxCount;
                PanelSelectCountItemDragSlider.value = SlotManagerScript.ItemCountInDragSlot;
                SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotCount = SlotManagerScript.ItemCountInDragSlot;
            }
            else // Иначе ставим 0 и нам придется начинать заполнять
            {
                // Otherwise the target starts empty and the player fills it with the slider.
                PanelSelectCountItemDragCountText.text = "0";
                PanelSelectCountItemDragSlider.value = 0;
                PanelSelectCountItemDragSlider.maxValue = maxCount;
                SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotCount = 0;
            }

            PanelSelectCountItemDragObj.SetActive(true);
            PanelSelectCountItemDragSellObj.SetActive(false);
            PanelSelectCountItemDragAnimator.SetBool("isShow", true);
        }
        else
        {
            // Кешируем старые значения на случай отмены
            SlotManagerScript.SlotItemCountFromForCancel = SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotCount;
            SlotManagerScript.SlotItemIdFromForCancel = SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotId;

            // Setting the slider can fire EventChangeSliderSelectCountItemDrag before
            // StartMaxCountDrag is updated below, so the source count and id are written back
            // after it.
            PanelSelectCountItemDragCountText.text = "0";
            PanelSelectCountItemDragSlider.value = 0;

            // Запоминаем начальное максимальное значение
            SlotManagerScript.StartMaxCountDrag = maxCount;

            PanelSelectCountItemDragSlider.maxValue = maxCount;
            PanelSelectCountItemDragCountMaxText.text = maxCount.ToString();
            PanelSelectCountItemDragSellCostText.enabled = true;
            PanelSelectCountItemDragSellCostText.text = "0";
            PanelSelectCountItemDragSellObj.SetActive(true);
            PanelSelectCountItemDragObj.SetActive(true);
            PanelSelectCountItemDragAnimator.SetBool("isShow", true);

            // The source gets its full count and cached id back after any slider event above.
            SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotCount = maxCount;
            SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotId = SlotManagerScript.SlotItemIdFromForCancel;
        }

        // This flag blocks the shop, the item info, the buy panel and closing the user panel until
        // OK or No is pressed.
        SlotManagerScript.IsStartSelectCountInPanel = true;
    }

    /// <summary>
    /// Confirms the picker. Selling pays ItemCount times the unit sale price, takes sold cheeses
    /// out of the cheese stock and puts the panel back in buy mode; moving clears an emptied
    /// target. Both then clear an emptied source and reset the drag state.
    /// </summary>
    public void PressOnOkPanelSelectCountItemDrag()
    {
        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();

        if (SlotManagerScript.IsStartSell)
        {
            // Same unit price rule as the slider preview, so the paid amount matches the one
            // shown.
            int costDividerOne = 2;
            if (SlotManagerScript.DragingItemId == 26)
            {
                costDividerOne = 8;
            }
            else if (SlotManagerScript.DragingItemId == 25)
            {
                costDividerOne = 4;
            }

            // Если ничего не осталось убираем id
            if (SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotCount < 1 && 
                SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotId != 29)
            {
                // An emptied source loses its id, except the cheese slot (29), which keeps its id
                // at a count of zero.
                SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotId = 0;
            }
            //Подбиваем деньги
            int money = ItemCount * (SlotManagerScript.ItemDataScript.GetCostItemsInShop(
                SlotManagerScript.DragingItemId)
                                     / costDividerOne);

            // For example, 4 of an item with shop price 100 pay 4 * (100 / 2) = 200.
            SlotManagerScript.UserDataManagerScript.Money += money;

            // Cheeses leave the stock only when it covers the count sold.
            if (SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotId == 29 && 
                SlotManagerScript.UserDataManagerScript.Cheeses >= ItemCount)
            {
                SlotManagerScript.UserDataManagerScript.Cheeses -= ItemCount;
            }

            // Sell mode ends, and the buy buttons are checked again against the new money.
            SlotManagerScript.IsStartSell = false;
            SlotManagerScript.MainMenuScript.UserPanelObjBtnSellGlow.SetActive(false);
            SlotManagerScript.MainMenuScript.UserPanelTextBtnSellPreCost.enabled = false;
            SlotManagerScript.MainMenuScript.UserPanelTextBtnSell.enabled = false;
            SlotManagerScript.MainMenuScript.UserPanelTextBtnBuy.enabled = true;

            //Проверка нужно ли сделать кнопки покупки снова активными
            SlotManagerScript.MainMenuScript.UpdateBuyButtons();
            if (money > 0)
            {
                // Playsounds
                SlotManagerScript.SoundsPlayScript.Audiocoins.Play();
            }
        }
        else
        {
            // Если ничего не осталось убираем id
            if (SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotCount < 1)
            {
                // An emptied target goes back to an empty slot with no item type.
                SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotId = 0;
                SlotManagerScript.SlotItemCountScriptsTo.SlotItemType = SlotInv_base.InvItemType.None;
            }
        }
        // Сменил sell with satisfy for cheeses
        if (SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotCount < 1 && 
            SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotId != 29)
        {
            // Runs in both modes, after the branch above.
            SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotId = 0;
            SlotManagerScript.SlotItemCountScriptsFrom.SlotItemType = SlotInv_base.InvItemType.None;
        }

        // The drag state is set back to zero for the next drag.
        ItemCount = 0;
        SlotManagerScript.DragingItemId = 0;
        SlotManagerScript.ItemCountInDragSlot = 0;
        SlotManagerScript.DragingItemCount = 0;
        SlotManagerScript.StartMaxCountDrag = 0;
        PanelSelectCountItemDragAnimator.SetBool("isShow", false);
        SlotManagerScript.IsStartSelectCountInPanel = false;
    }

    /// <summary>
    /// Cancels the picker: sell mode just ends, a move restores or empties the target, and the
    /// source always gets its cached id and count back.
    /// </summary>
    public void PressOnNoPanelSelectCountItemDrag()
    {
        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();

        if (SlotManagerScript.IsStartSell)
        {
            SlotManagerScript.IsStartSell = false;
            SlotManagerScript.MainMenuScript.UserPanelObjBtnSellGlow.SetActive(false);
            SlotManagerScript.MainMenuScript.UserPanelTextBtnSellPreCost.enabled = false;
            SlotManagerScript.MainMenuScript.UserPanelTextBtnSell.enabled = false;
            SlotManagerScript.MainMenuScript.UserPanelTextBtnBuy.enabled = true;
        }
        else
        {
            // Отмена перемещения - не совершаем действий
            // При перетаскивании stash-inv для "inv" слота у нас IsSlotItemToOtherItem = true, и мы очищаем текущее положение,
            // при этом stash-inv должен остаться, т.к. мы в неопределенности и можем еще выбрать
            if (SlotManagerScript.IsSlotItemToOtherItem)
            {
                SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotId = 0;
                SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotCount = 0;
                SlotManagerScript.SlotItemCountScriptsTo.HideItemInSlot();
            }
            else
            {
                // Otherwise the target gets its cached id and count back.
                SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotId = SlotManagerScript.SlotItemIdToForCancel;
                SlotManagerScript.SlotItemCountScriptsTo.ItemInSlotCount = SlotManagerScript.SlotItemCountToForCancel;
            }

            // A target that held nothing before is hidden again.
            if (SlotManagerScript.SlotItemCountToForCancel == 0)
            {
                SlotManagerScript.SlotItemCountScriptsTo.HideItemInSlot();
            }
        }
        SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotId = SlotManagerScript.SlotItemIdFromForCancel;
        SlotManagerScript.SlotItemCountScriptsFrom.ItemInSlotCount = SlotManagerScript.SlotItemCountFromForCancel;

        PanelSelectCountItemDragAnimator.SetBool("isShow", false);
        SlotManagerScript.ItemCountInDragSlot = 0;
        SlotManagerScript.DragingItemId = 0;
        SlotManagerScript.IsStartSelectCountInPanel = false;
    }

    /// <summary>
    /// True when the item sits in a stash slot (lookup with true) or in an inventory slot (lookup
    /// with false); PressOnBuyItemInShop maps these flags to SlotsStashScripts and SlotsInvScripts.
    /// </summary>
    public bool CheckExistItem(int itemId)
    {
        var indexExist = false;
        var index = SlotManagerScript.GetIndexForDragSlot(itemId, true);
        if (index >= 0)
        {
            indexExist = true;
        }
        else
        {
            index = SlotManagerScript.GetIndexForDragSlot(itemId, false);
            if (index >= 0)
            {
                indexExist = true; ;
            }
        }
        return indexExist;
    }

    /// <summary>
    /// Sets the state of every shop button from money and ownership. Buttons 0 to 5 depend on price
    /// only, and 13 on the price of item 153; the rest also check ownership, and composites show
    /// their price minus the parts already owned.
    /// </summary>
    public void UpdateBuyButtons()
    {
        // Проверяем/обновляем фул кнопки, проверяем уже собраны ли фулл предметы и достаток денег
        for (int i = 0; i < 6; i++)
        {
            var buyButton = BuyButtonScripts[i];
            if (SlotManagerScript.UserDataManagerScript.Money <
                SlotManagerScript.ItemDataScript.GetCostItemsInShop(buyButton.ItemBuyId))
            {
                SetBuyButtonErrorMoney(buyButton);
            }
            else
            {
                SetBuyButtonDefault(buyButton);
            }
        }

        // cheeses
        if (SlotManagerScript.UserDataManagerScript.Money < SlotManagerScript.ItemDataScript.GetCostItemsInShop(153))
        {
            // Button 13 is judged by the shop price of item 153, not by its own ItemBuyId.
            SetBuyButtonErrorMoney(BuyButtonScripts[13]);
        }
        else
        {
            SetBuyButtonDefault(BuyButtonScripts[13]);
        }
        
        // 6 - Желтая сфера интеллекта - 69
        if (CheckExistItem(BuyButtonScripts[6].ItemBuyId))
        {
            SetBuyButtonAlreadyExist(BuyButtonScripts[6]);
        }
        else if (SlotManagerScript.UserDataManagerScript.Money <
                 SlotManagerScript.ItemDataScript.GetCostItemsInShop(BuyButtonScripts[6].ItemBuyId))
            {
                SetBuyButtonErrorMoney(BuyButtonScripts[6]);
            }
            else
            {
                SetBuyButtonDefault(BuyButtonScripts[6]);
            }

        // 8 - Доспехи Гвардии - 71
        if (CheckExistItem(BuyButtonScripts[8].ItemBuyId))
        {
            // With the composite owned, its part on button 7 is shown as owned too.
            SetBuyButtonAlreadyExist(BuyButtonScripts[7]);
            SetBuyButtonAlreadyExist(BuyButtonScripts[8]);
        }
        else
        {
            // Each owned component (MEKANSM, ARCANE BOOTS) comes off the composite's price, as the
            // purchase takes it off; e.g. 2000 with a 900 component owned shows 1100.
            int cost = SlotManagerScript.ItemDataScript.GetCostItemsInShop(BuyButtonScripts[8].ItemBuyId);
            // Button 7 is shown and judged at its full price when it is not owned.
            int costEnchantedMango = SlotManagerScript.ItemDataScript.GetCostItemsInShop(BuyButtonScripts[7].ItemBuyId);
            if (CheckExistItem(BuyButtonScripts[6].ItemBuyId))
            {
                // An owned part on button 6 comes off the composite's price; button 6's own state
                // was set above.
                cost -= SlotManagerScript.ItemDataScript.GetCostItemsInShop(BuyButtonScripts[6].ItemBuyId);
            }
            if (CheckExistItem(BuyButtonScripts[7].ItemBuyId))
            {
                SetBuyButtonAlreadyExist(BuyButtonScripts[7]);
                cost -= costEnchantedMango;
            }
            else
            {
                BuyButtonScripts[7].CostText.text = costEnchantedMango.ToString();
                if (SlotManagerScript.UserDataManagerScript.Money < costEnchantedMango)
                {
                    SetBuyButtonErrorMoney(BuyButtonScripts[7]);
                }
                else
                {
                    SetBuyButtonDefault(BuyButtonScripts[7]);
                }
            }

            // For example, parts at 900 and 500, both owned, bring a 2000 composite down to 600.
            BuyButtonScripts[8].CostText.text = cost.ToString();
            if (SlotManagerScript.UserDataManagerScript.Money < cost)
            {
                SetBuyButtonErrorMoney(BuyButtonScripts[8]);
            }
            else
            {
                SetBuyButtonDefault(BuyButtonScripts[8]);
            }
        }

        // 9 - Желтая книга Кота - 80
        if (CheckExistItem(BuyButtonScripts[9].ItemBuyId))
        {
            SetBuyButtonAlreadyExist(BuyButtonScripts[9]);
        }
        else if (SlotManagerScript.UserDataManagerScript.Money <
            SlotManagerScript.ItemDataScript.GetCostItemsInShop(BuyButtonScripts[9].ItemBuyId))
        {
            SetBuyButtonErrorMoney(BuyButtonScripts[9]);
        }
        else
        {
            SetBuyButtonDefault(BuyButtonScripts[9]);
        }

        // 12 - Боевой Молот - 151
        if (CheckExistItem(BuyButtonScripts[12].ItemBuyId))
        {
            // An owned wand shows the stick as owned too.
            SetBuyButtonAlreadyExist(BuyButtonScripts[12]);
            SetBuyButtonAlreadyExist(BuyButtonScripts[11]);
        }
        else
        {
            // An owned stick, the wand's one part, is taken off the wand's price, as the purchase
            // takes it off.
            int cost = SlotManagerScript.ItemDataScript.GetCostItemsInShop(BuyButtonScripts[12].ItemBuyId);
            int costStick = SlotManagerScript.ItemDataScript.GetCostItemsInShop(BuyButtonScripts[11].ItemBuyId);
            if (CheckExistItem(BuyButtonScripts[11].ItemBuyId))
            {
                SetBuyButtonAlreadyExist(BuyButtonScripts[11]);

                // For example, a 500 wand with an owned 200 stick shows 300.
                cost -= costStick;
            }
            else
            {
                BuyButtonScripts[11].CostText.text = costStick.ToString();
                if (SlotManagerScript.UserDataManagerScript.Money < costStick)
                {
                    SetBuyButtonErrorMoney(BuyButtonScripts[11]);
                }
                else
                {
                    SetBuyButtonDefault(BuyButtonScripts[11]);
                }
            }

            BuyButtonScripts[12].CostText.text = cost.ToString();
            if (SlotManagerScript.UserDataManagerScript.Money < cost)
            {
                SetBuyButtonErrorMoney(BuyButtonScripts[12]);
            }
            else
            {
                SetBuyButtonDefault(BuyButtonScripts[12]);
            }
        }

        // 10 - BOTTLE - 143, a single item of its own
        int costBottle = SlotManagerScript.ItemDataScript.GetCostItemsInShop(BuyButtonScripts[10].ItemBuyId);
        // The bottle has no parts, so it only checks ownership and then price.
        if (CheckExistItem(BuyButtonScripts[10].ItemBuyId))
        {
            SetBuyButtonAlreadyExist(BuyButtonScripts[10]);
        }
        else
        {
            BuyButtonScripts[10].CostText.text = costBottle.ToString();
            if (SlotManagerScript.UserDataManagerScript.Money < costBottle)
            {
                SetBuyButtonErrorMoney(BuyButtonScripts[10]);
            }
            else
            {
                SetBuyButtonDefault(BuyButtonScripts[10]);
            }
        }
    }

    /// <summary>
    /// Owned state: check sprite, gray button and cost, blocked but not by money;
    /// PressOnBuyItemInShop shows the already-owned message for it.
    /// </summary>
    private void SetBuyButtonAlreadyExist(BuyButton script)
    {
        script.ImageStatus.enabled = true;
        script.ImageStatus.sprite = SlotManagerScript.SpriteAlreadyExist;
        script.IsBlocked = true;
        script.IsBlockedByMoney = false;
        script.IsExist = true;
        script.ImageButton.color = _colorGrayDark;
        script.CostText.color = _colorGrayDark;
    }

    /// <summary>
    /// No-money state: no status sprite, gray button, red cost, blocked by money.
    /// </summary>
    private void SetBuyButtonErrorMoney(BuyButton script)
    {
        script.ImageStatus.enabled = false;
        script.ImageStatus.sprite = null;
        script.IsBlocked = true;
        script.IsBlockedByMoney = true;
        script.IsExist = false;
        script.ImageButton.color = _colorGrayDark;
        script.CostText.color = _colorRed;
    }

    /// <summary>
    /// Usable state with a white button and cost; the status sprite is hidden but kept.
    /// </summary>
    private void SetBuyButtonDefault(BuyButton script)
    {
        script.ImageStatus.enabled = false;
        // Сами не убираем ибо они скоро все равно будут не активны, но с нашим итемом можно иметь возможность делать другие вещи
        script.IsBlocked = false;
        script.IsBlockedByMoney = false;
        script.IsExist = false;
        script.ImageButton.color = Color.white;
        script.CostText.color = Color.white;
    }

    /// <summary>
    /// Buys a shop button's item into the first suitable slot, stash before inventory. Composites
    /// list their parts: an owned part's slot becomes the target and, on IsOnce and IsMain buttons,
    /// the part's price is deducted and the part removed. Stackable buttons (not IsOnce) add 4 for
    /// item 26, 2 for item 25 and 1 otherwise to the stack.
    /// </summary>
    public void PressOnBuyItemInShop(int indexButton)
    {
        // Nothing is bought while the count picker is open.
        if (SlotManagerScript.IsStartSelectCountInPanel)
            return;

        var potionOrClarityId = BuyButtonScripts[indexButton].ItemBuyId;
        int cost = 0;
        int tempIndex, finalIndex = -1, finalCount = 0;
        var additionalItemsIdList = new List<int>();
        var additionalItemsDragSlotList = new List<ItemDragDrop>();

        var isInSlot = true;

        // A blocked button shows its reason and stops; a blocked button with neither reason flag
        // falls through to the purchase checks.
        if (BuyButtonScripts[indexButton].IsBlocked)
        {
            if (BuyButtonScripts[indexButton].IsBlockedByMoney)
            {
                // Playsounds
                SlotManagerScript.SoundsPlayScript.AudioAlert.Play();
                Debug.Log("всплывающее сообщение о том что недостаточно денег");
                SlotManagerScript.MainMenuScript.MessageShow("Not enough money", "Не достаточно денег", 2, 45,
                    SlotManagerScript.SpriteErrorMoney);
                return;
            }

            if (BuyButtonScripts[indexButton].IsExist)
            {
                // Playsounds
                SlotManagerScript.SoundsPlayScript.AudioAlert.Play();
                Debug.Log("всплывающее сообщение о том что предмет уже есть");
                SlotManagerScript.MainMenuScript.MessageShow("The item already in inventory", "Предмет уже есть в инвентаре",
                    2, 45, SlotManagerScript.SpriteAlreadyExist);
                return;
            }
        }

        // 151 - Боевой молот
        // 150 - Чудо палочка  (часы + 76 здоровья + 52 маны)
        // 71 - Доспехи Гвардии (куты + 95 здоровья  + 315 маны)
        // 69 - Желтая сфера интеллекта
        // 70 - куты на манускрипты
        switch (potionOrClarityId)
        {
            case 150:
                //150 === 11 + 76 + 52
                additionalItemsIdList.Add(11);
                break;
            case 71:
                //71 === 69 (желт шар) + 70 (куты + 275 маны) + 95 + 161 + аура регена
                additionalItemsIdList.Add(69);
                additionalItemsIdList.Add(70);
                break;
            // A plain item is its own only part.
            default:
                additionalItemsIdList.Add(potionOrClarityId);
                break;
        }

        // The cost starts at the full price; owned parts are taken off below.
        cost = SlotManagerScript.ItemDataScript.GetCostItemsInShop(potionOrClarityId);

        // Every branch of the switch adds at least one id, so this always holds.
        if (additionalItemsIdList.Count > 0)
        {
            foreach (var t in additionalItemsIdList)
            {
                if (CheckExistItem(t))
                {
                    // A part found in the stash: the first slot found becomes the target, and
                    // isInSlot true means stash.
                    tempIndex = SlotManagerScript.GetIndexForDragSlot(t, true);
                    if (tempIndex >= 0)
                    {
                        if (finalIndex < 0)
                        {
                            isInSlot = true;
                            finalIndex = tempIndex;
                        }

                        // Stackable buy: the count added per purchase is 4 for item 26, 2 for item
                        // 25 and 1 otherwise.
                        if (!BuyButtonScripts[indexButton].IsOnce)
                        {
                            if (t == 26)
                            {
                                finalCount += 4;
                            }
                            else if (t == 25)
                            {
                                finalCount += 2;
                            }
                            else
                            {
                                finalCount++;
                            }
                        }
                        else
                        {
                            // One-time composite: the owned part's price comes off the cost and
                            // its slot is queued to be emptied.
                            if (BuyButtonScripts[indexButton].IsMain)
                            {
                                cost -= SlotManagerScript.ItemDataScript.GetCostItemsInShop(t);
                                additionalItemsDragSlotList.Add(SlotManagerScript.SlotsStashScripts[tempIndex]);
                            }
                        }
                    }
                    else
                    {
                        // Not in the stash: the inventory is searched the same way, and a first
                        // hit there sets isInSlot false.
                        tempIndex = SlotManagerScript.GetIndexForDragSlot(t, false);
                        if (tempIndex >= 0)
                        {
                            if (finalIndex < 0)
                            {
                                isInSlot = false;
                                finalIndex = tempIndex;
                            }
                            if (!BuyButtonScripts[indexButton].IsOnce)
                            {
                                if (t == 26)
                                {
                                    finalCount += 4;
                                }
                                else if (t == 25)
                                {
                                    finalCount += 2;
                                }
                                else
                                {
                                    finalCount++;
                                }
                            }
                            else
                            {
                                if (BuyButtonScripts[indexButton].IsMain)
                                {
                                    cost -= SlotManagerScript.ItemDataScript.GetCostItemsInShop(t);
                                    additionalItemsDragSlotList.Add(SlotManagerScript.SlotsInvScripts[tempIndex]);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A part not owned: the first stash slot holding id 0, the id emptied slots
                    // get in this code, is used, then the inventory's.
                    tempIndex = SlotManagerScript.GetIndexForDragSlot(0, true);
                    if (tempIndex >= 0)
                    {
                        if (finalIndex < 0)
                        {
                            isInSlot = true;
                            finalIndex = tempIndex;
                        }

                        if (!BuyButtonScripts[indexButton].IsOnce)
                        {
                            if (t == 26)
                            {
                                finalCount += 4;
                            }
                            else if (t == 25)
                            {
                                finalCount += 2;
                            }
                            else
                            {
                                finalCount++;
                            }
                        }
                    }
                    else
                    {
                        tempIndex = SlotManagerScript.GetIndexForDragSlot(0, false);
                        if (tempIndex >= 0)
                        {
                            if (finalIndex < 0)
                            {
                                isInSlot = false;
                                finalIndex = tempIndex;
                            }
                            if (!BuyButtonScripts[indexButton].IsOnce)
                            {
                                if (t == 26)
                                {
                                    finalCount += 4;
                                }
                                else if (t == 25)
                                {
                                    finalCount += 2;
                                }
                                else
                                {
                                    finalCount++;
                                }
                            }
                        }
                    }
                }
            }
        }

        // Trace for item 71 with part 69 in inventory slot 2 and part 70 missing: 69 makes
        // inventory slot 2 the target and lowers the cost by its price; 70 finds a free slot, but
        // the target is already set. After payment, slot 2 is emptied and then receives 71.
        if (finalIndex >= 0)
        {
            // The check uses the reduced cost.
            if (SlotManagerScript.UserDataManagerScript.Money < cost)
            {
                // Playsounds
                SlotManagerScript.SoundsPlayScript.AudioAlert.Play();
                SlotManagerScript.MainMenuScript.MessageShow("Not enough money", "Не хватает денег", 2, 45,
                    SlotManagerScript.SpriteErrorMoney);

                return;
            }
            else
            {
                SlotManagerScript.UserDataManagerScript.Money -= cost;
                // Part slots are emptied before the new item is written, since the target can be
                // one of them.
                foreach (var t in additionalItemsDragSlotList)
                {
                    t.ItemInSlotId = 0;
                }
                
                // isInSlot true means the stash, false the inventory.
                if (isInSlot)
                {
                    SlotManagerScript.SlotsStashScripts[finalIndex].ItemInSlotId = potionOrClarityId;
                    SlotManagerScript.SlotsStashScripts[finalIndex].ItemInSlotCount += finalCount;
                }
                else
                {
                    SlotManagerScript.SlotsInvScripts[finalIndex].ItemInSlotId = potionOrClarityId;
                    SlotManagerScript.SlotsInvScripts[finalIndex].ItemInSlotCount += finalCount;
                }

                // Update Stats
                UpdateBuyButtons();
                // The panel stats are recomputed after the purchase.
                SlotManagerScript.PlayerManagerScript.GetStatsHpMpForUserPanel();
                SlotManagerScript.SoundsPlayScript.AudioBuy.Play();
            }
        }
        else
        {
            // Refused only when no part found a place: an owned part's place takes the purchase.
            // Playsounds
            SlotManagerScript.SoundsPlayScript.AudioAlert.Play();
            SlotManagerScript.MainMenuScript.MessageShow("There is no place in inventory",
                "Нет места в инвентаре", 2, 45, SlotManagerScript.SpriteNo);
        }
    }

    /// <summary>
    /// Toggles the buy panel, except while the count picker is open; the object is activated on
    /// open and left active when the animator hides it.
    /// </summary>
    public void PressOnPanelBuyButtonOpen()
    {
        if (SlotManagerScript.IsStartSelectCountInPanel)
            return;

        if (!IsOpenedBuyPanel)
        {
            // Playsounds
            SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();

            PanelBuyObj.SetActive(true);
            PanelBuyAnimator.SetBool("isShow", true);
            IsOpenedBuyPanel = true;
        }
        else
        {
            // Playsounds
            SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();

            PanelBuyAnimator.SetBool("isShow", false);
            IsOpenedBuyPanel = false;
        }
    }

    // UserData Connection Status
    public void UserDataLoadBegin()
    {
        UserPanelObjBtnLearnSkill.SetActive(false);
            UserPanelAnimator.Play("UserPanelNotConnected");
            UserDataConnectionCanvasGroup.blocksRaycasts = true;
        
        InvokeRepeating("InvokeRotateLoadingCicle", 0, 0.1f);
        UserDataConnectionLoadingImageObj.SetActive(true);
        UserDataConnectionErrorImageObj.SetActive(false);
        UserDataConnectionBtnTryAgainObj.SetActive(false);
        UserDataConnectionStatusTextObj.SetActive(true);
        UserDataConnectionGroupObj.SetActive(true);
        UserDataConnectionGroupAnimator.SetBool("isShow", true);

        UserDataConnectionStatusText.text = SettingsLanguageEng ? TEXT_CONNECTING_ENG : TEXT_CONNECTING_RUS;

        _isConnectionStatusIsError = false;
    }

    /// <summary>
    /// Successful load: hides the status, sets online, syncs the ad toggles, gives a new user a
    /// random item bonus or checks the day bonus for an existing one, and starts chat polling.
    /// </summary>
    public void UserDataLoadGood(bool isNewUser = false)
    {
        UserPanelAnimator.Play("UserPanelConnected");
        UserDataConnectionCanvasGroup.blocksRaycasts = false;
        
        CancelInvoke("InvokeRotateLoadingCicle");

        UserDataConnectionBtnTryAgainObj.SetActive(false);
        UserDataConnectionGroupAnimator.SetBool("isShow", false);

        SlotManagerScript.UserDataManagerScript.IsOnline = true;
        BtnUserPanel.enabled = true;

        SlotManagerScript.UserDataManagerScript.CheckLevelUpCount();

        _isConnectionStatusIsError = false;

        // The toggles follow the loaded settings; a changed value fires its listener, which now
        // sees IsOnline true and stores the same value.
        ToggleAdsImageBool.isOn = SlotManagerScript.UserDataManagerScript.AdsImage;
        ToggleAdsVideoBool.isOn = SlotManagerScript.UserDataManagerScript.AdsVideo;

        if (isNewUser)
        {
            SlotManagerScript.GetRandomItemBonus(true, true);
        }
        else
        {
            SlotManagerScript.App42Script.GetResultAndGiveDayBonusItem();
        }

        // Chat
        CancelInvoke("InvokeUpdateChat");
        // Cancelled first, so repeated loads keep a single poll every 3 s.
        InvokeRepeating("InvokeUpdateChat", 3, 3);

        if (isStartChatOn)
        {
            ToggleChat.isOn = true;
            // Called directly as well, so the chat opens even when the toggle was already on and
            // fired nothing.
            EventChangeToggleChat(true);
        }
    }

    /// <summary>
    /// Polls the server only while the chat is on.
    /// </summary>
    private void InvokeUpdateChat()
    {
        if(ToggleChat.isOn)
             GetMessagesChat();
    }

    /// <summary>
    /// Failed load: error image and Try Again, offline mode, user panel button disabled.
    /// </summary>
    public void UserDataLoadError()
    {
        UserPanelObjBtnLearnSkill.SetActive(false);
            UserDataConnectionStatusTextObj.SetActive(true);

            UserDataConnectionCanvasGroup.blocksRaycasts = true;
            CancelInvoke("InvokeRotateLoadingCicle");

            UserDataConnectionBtnTryAgainObj.SetActive(true);
            UserDataConnectionLoadingImageObj.SetActive(false);
            UserDataConnectionErrorImageObj.SetActive(true);
            UserDataConnectionStatusTextObj.SetActive(true);

            UserDataConnectionStatusText.text = SettingsLanguageEng ? TEXT_CONN_ERROR_ENG : TEXT_CONN_ERROR_RUS;

            SlotManagerScript.UserDataManagerScript.IsOnline = false;
            BtnUserPanel.enabled = false;

            _isConnectionStatusIsError = true;
    }

    /// <summary>
    /// Each tick turns the spinner 30 degrees clockwise.
    /// </summary>
    private void InvokeRotateLoadingCicle()
    {
        UserDataConnectionLoadingImageTransform.Rotate(0, 0, -30);
    }

    /// <summary>
    /// Repeats the same request the first load used.
    /// </summary>
    public void PressOnUserDataLoadTryAgain()
    {
        InvokeGetUserData();
    }

    // Highscores
    public void PressOnBtnTop(int index)
    {
        if (!SlotManagerScript.UserDataManagerScript.IsOnline)
        {
            return;
        }

        if (HighscoreTopIsLoading)
        {
            return;
        }

        // A running automatic scroll is stopped before the table can change.
        CancelInvoke("InvokeHighscoreMoveToMyPlace");

        // After this block the timeout flag is always true, so the checks below only compare the
        // tab.
        if (!_isTimeoutForUpdateTop50)
        {
            SlotManagerScript.App42Script.GetTop50UserDataHighscores();
            _isTimeoutForUpdateTop50 = true;

            Invoke("InvokeSetTimeoutForUpdateTop50", TIMEOUT_UPDATE_TOP);
        }

        switch (index)
        {
            case 1:
                BtnTop1Image.sprite = SlotManagerScript.SpriteBtn2Press;
                BtnTop2Image.sprite = SlotManagerScript.SpriteBtn2Unpress;
                BtnTop3Image.sprite = SlotManagerScript.SpriteBtn2Unpress;
                // Switching to another tab redraws from its cached list when that list has rows;
                // an empty or missing list is requested again and the timeout restarted. Pressing
                // the tab already shown draws nothing here.
                if (_isTimeoutForUpdateTop50 && HighscoreTopIndex != index)
                {
                    if (ListTopScores != null && ListTopScores.Count > 0)
                    {
                        UpdateTableHighscore(index);
                    }
                    else
                    {
                        SlotManagerScript.App42Script.GetTop50UserDataHighscores();
                        CancelInvoke("InvokeSetTimeoutForUpdateTop50");

                        Invoke("InvokeSetTimeoutForUpdateTop50", TIMEOUT_UPDATE_TOP);
                    }
                }
                break;
            case 2:
                BtnTop1Image.sprite = SlotManagerScript.SpriteBtn2Unpress;
                BtnTop2Image.sprite = SlotManagerScript.SpriteBtn2Press;
                BtnTop3Image.sprite = SlotManagerScript.SpriteBtn2Unpress;

                if (_isTimeoutForUpdateTop50 && HighscoreTopIndex != index)
                {
                    if (ListTopNetworth != null && ListTopNetworth.Count > 0)
                    {
                        UpdateTableHighscore(index);
                    }
                    else
                    {
                        SlotManagerScript.App42Script.GetTop50UserDataHighscores();
                        CancelInvoke("InvokeSetTimeoutForUpdateTop50");
                        Invoke("InvokeSetTimeoutForUpdateTop50", TIMEOUT_UPDATE_TOP);
                    }
                }
                break;
            case 3:
                BtnTop1Image.sprite = SlotManagerScript.SpriteBtn2Unpress;
                BtnTop2Image.sprite = SlotManagerScript.SpriteBtn2Unpress;
                BtnTop3Image.sprite = SlotManagerScript.SpriteBtn2Press;

                if (_isTimeoutForUpdateTop50 && HighscoreTopIndex != index)
                {
                    if (ListTopCheeses != null && ListTopCheeses.Count > 0)
                    {
                        UpdateTableHighscore(index);
                    }
                    else
                    {
                        SlotManagerScript.App42Script.GetTop50UserDataHighscores();
                        CancelInvoke("InvokeSetTimeoutForUpdateTop50");
                        Invoke("InvokeSetTimeoutForUpdateTop50", TIMEOUT_UPDATE_TOP);
                    }
                }
                break;
        }

        // Stored after the switch, so the checks above compare with the tab shown before.
        HighscoreTopIndex = index;

        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();
    }

    /// <summary>
    /// Rebuilds the three text columns from one cached list. Rows are numbered from 1, and the
    /// player's row is blue with the table scrolling to it. A player placed past 50 with a nonzero
    /// value gets an extra blue row with the real place at the bottom.
    /// </summary>
    public void UpdateTableHighscore(int index)
    {
        HighscorePlaces.text = string.Empty;
        HighscoreNames.text = string.Empty;
        HighscoreScores.text = string.Empty;

        // Scrolled to the top first, so the scroll target set below is never above the current
        // value.
        ScrollbarHighscore.value = 1;

        IList<ScoreRow> scoreList = new List<ScoreRow>();
        ScoreRow myRow = null;

        // 0, the value before any tab was chosen, falls back to scores.
        if (index == 0)
        {
            index = 1;
        }

        switch (index)
        {
            case 1:
                scoreList = ListTopScores;
                // The extra row is added only when the player is outside the top 50 and has
                // something to rank.
                if (MyScorePlace > 50 && SlotManagerScript.UserDataManagerScript.ScoreTotal > 0)
                {
                    myRow = new ScoreRow()
                    {
                        DeviceId = SlotManagerScript.UserDataManagerScript.DeviceId,
                        PlayerName = SlotManagerScript.App42Script.GetNameStringForHighscore(
                        SlotManagerScript.UserDataManagerScript.PlayerName),
                        Score = SlotManagerScript.UserDataManagerScript.ScoreTotal,
                        Place = MyScorePlace
                    };
                }
                break;
            case 2:
                scoreList = ListTopNetworth;
                if (MyNetworthPlace > 50 && SlotManagerScript.UserDataManagerScript.Networth > 0)
                {
                    myRow = new ScoreRow()
                    {
                        DeviceId = SlotManagerScript.UserDataManagerScript.DeviceId,
                        PlayerName = SlotManagerScript.App42Script.GetNameStringForHighscore(
                            SlotManagerScript.UserDataManagerScript.PlayerName),
                        Score = SlotManagerScript.UserDataManagerScript.Networth,
                        Place = MyNetworthPlace
                    };
                }
                break;
            case 3:
                scoreList = ListTopCheeses;
                if (MyCheesesPlace > 50 && SlotManagerScript.UserDataManagerScript.GetCheeses > 0)
                {
                    myRow = new ScoreRow()
                    {
                        DeviceId = SlotManagerScript.UserDataManagerScript.DeviceId,
                        PlayerName = SlotManagerScript.App42Script.GetNameStringForHighscore(
                            SlotManagerScript.UserDataManagerScript.PlayerName),
                        Score = SlotManagerScript.UserDataManagerScript.GetCheeses,
                        Place = MyCheesesPlace
                    };
                }
                break;
        }

        // A list that is not loaded leaves the columns empty and the content size unchanged.
        if (scoreList == null)
            return;

        for (int i = 0; i < scoreList.Count; i++)
        {
            if (scoreList[i].DeviceId == SlotManagerScript.UserDataManagerScript.DeviceId)
            {
                // No newline before the first row keeps the three columns aligned.
                HighscorePlaces.text += (i != 0 ? Environment.NewLine : string.Empty)
                                          + COLOR_BLUE + (i + 1) + ")" + COLOR_END;
                HighscoreNames.text += (i != 0 ? Environment.NewLine : string.Empty)
                                         + COLOR_BLUE + scoreList[i].PlayerName + COLOR_END;
                HighscoreScores.text += (i != 0 ? Environment.NewLine : string.Empty)
                                          + COLOR_BLUE + scoreList[i].Score + COLOR_END;

                // Scroll target: the first seven rows keep the top, and later rows map to 1 - i /
                // (Count - 3); row index 23 of 50 gives 1 - 23/47 ≈ 0.51. Reaching i ≥ 7 means
                // Count ≥ 8, so the divisor is at least 5.
                _scrollbarHighscorePosition = i < 7 ? 1 : 1 - ((float)i / (scoreList.Count - 3));
                // Eased scroll, one step every 0.01 s.
                InvokeRepeating("InvokeHighscoreMoveToMyPlace", 0f, 0.01f);
            }
            else
            {
                string s = string.Empty;
                if (i != 0)
                {
                    s = Environment.NewLine;
                }

                HighscorePlaces.text += s + (i + 1) + ")";
                HighscoreNames.text += s + scoreList[i].PlayerName;
                HighscoreScores.text += s + scoreList[i].Score;
            }
        }

        if (myRow != null)
        {
            HighscorePlaces.text += Environment.NewLine + COLOR_BLUE + myRow.Place + ")" + COLOR_END;
            HighscoreNames.text += Environment.NewLine + COLOR_BLUE + myRow.PlayerName + COLOR_END;
            HighscoreScores.text += Environment.NewLine + COLOR_BLUE + myRow.Score + COLOR_END;

            // The extra row is the last one, so the target is the bottom.
            _scrollbarHighscorePosition = 0f;
            InvokeRepeating("InvokeHighscoreMoveToMyPlace", 0f, 0.01f);
        }

        // The height grows by 1.812 per row; 50 rows plus the extra one give 92.412.
        ContentHighscoreRectTransform.sizeDelta =
            new Vector2(24.42f,
                1.812f * (scoreList.Count + (myRow != null ? 1 : 0)));
    }

    /// <summary>
    /// Each tick moves the scrollbar down by 1/40 of the remaining distance and stops once the step
    /// falls below 0.0001, when about 0.004 remains. From 1 toward 0.51, the first step is about
    /// 0.012.
    /// </summary>
    private void InvokeHighscoreMoveToMyPlace()
    {
        _tempHighscorePosition = (ScrollbarHighscore.value - _scrollbarHighscorePosition) / 40;
        if (_tempHighscorePosition < 0.0001f)
        {
            CancelInvoke("InvokeHighscoreMoveToMyPlace");
            return;
        }

        ScrollbarHighscore.value -= _tempHighscorePosition;
    }

    /// <summary>
    /// Same action as EventBeginDragScrollRectHighscore, for a hookup without event data.
    /// </summary>
    public void BeginDragScrollRectHighscore()
    {
        CancelInvoke("InvokeHighscoreMoveToMyPlace");
    }

    // Message
    private void SendRandomItemBonus()
    {
        // Applies the bonus SlotManagerScript picked. Id -1 is money, added through
        // AddToTotalScores(0, count); 29 adds to both cheese counts; any other id goes into
        // RandomItemBonusDragDropForAdd. Non-day bonuses raise RandomBonusItem, which lengthens
        // the next wait and grows the preview counts.
        if (!_messageIsDayBonus)
        {
            SlotManagerScript.UserDataManagerScript.RandomBonusItem++;
        }

        if (SlotManagerScript.RandomItemBonusCurrentId == -1)
        {
            // Playsounds
            SlotManagerScript.SoundsPlayScript.Audiocoins.Play();

            SlotManagerScript.UserDataManagerScript.AddToTotalScores(0,
                SlotManagerScript.RandomItemBonusCurrentCount);
        }
        else if (SlotManagerScript.RandomItemBonusCurrentId == 29)
        {
            SlotManagerScript.UserDataManagerScript.Cheeses += SlotManagerScript.RandomItemBonusCurrentCount;
            SlotManagerScript.UserDataManagerScript.GetCheeses += SlotManagerScript.RandomItemBonusCurrentCount;
        }
        else
        {
            SlotManagerScript.RandomItemBonusDragDropForAdd.ItemInSlotId = SlotManagerScript.RandomItemBonusCurrentId;
            SlotManagerScript.RandomItemBonusDragDropForAdd.ItemInSlotCount += SlotManagerScript.RandomItemBonusCurrentCount;
        }

        // A day bonus is recorded and the user data synced at once.
        if (_messageIsDayBonus)
        {
            SlotManagerScript.App42Script.SendUpdateRecordAboutDayBonusItem();
            SlotManagerScript.UpdateItemsInUserData();
            SlotManagerScript.UserDataManagerScript.RecalculateNetworth();
            SlotManagerScript.App42Script.SendUpdateUserData();
        }
    }

    /// <summary>
    /// Shows the bonus window and applies the bonus at once, before the window is closed; closing
    /// becomes possible after time seconds.
    /// </summary>
    public void MessageBonus(string textEng, string textRus, float time = 2, Sprite image = null, bool messageIsDayBonus = false)
    {
        // Clearing the queue flags first keeps InvokeMessageHide from scheduling a queued popup
        // over the bonus window.
        _isWaitTurnTemp = false;
        _isShowMessageFromTemp = false;

        InvokeMessageHide();

        MessageBonusText.text = SettingsLanguageEng ? textEng : textRus;

        MessageBonusBlockImageButton.enabled = false;
        MessageBonusAnimator.SetBool("isShow", true);

        _messageIsDayBonus = messageIsDayBonus;

        // The glow is off for a money bonus (id -1).
        MessageShowBonusItemGlowObj.SetActive(!(SlotManagerScript.RandomItemBonusCurrentId == -1));
        MessageShowBonusItemAnimator.SetBool("isShow", true);
        // The x2 button is offered only for a day bonus.
        MessageShowBonusItemButtonX2Obj.SetActive(messageIsDayBonus);
        MessageShowBonusItemImage.sprite = image;

        Invoke("InvokeMessageClickCloseOnBonus", time);

        MessageBonusBlockImageObj.SetActive(true);
        MessageBonusCanvasGroup.blocksRaycasts = true;

        SendRandomItemBonus();
    }

    /// <summary>
    /// Logs the press and asks the ad manager for the x2 video.
    /// </summary>
    public void PressOnMessageX2()
    {
        SlotManagerScript.App42Script.SendLog("Pressed button - x2");
        SlotManagerScript.AppodealManagerScript.DoShowVideoForBonusX2WithWait();
    }

    /// <summary>
    /// Makes the bonus window closable by a click.
    /// </summary>
    public void InvokeMessageClickCloseOnBonus()
    {
        CancelInvoke("InvokeMessageClickCloseOnBonus");

        MessageBonusBlockImageButton.enabled = true;
    }

    /// <summary>
    /// Closes the bonus window, forgets the target slot and the day flag, and opens the scores tab.
    /// </summary>
    public void PressOnMessageBlockImageButtonBonus()
    {
        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();

        MessageBonusAnimator.SetBool("isShow", false);
        MessageBonusCanvasGroup.blocksRaycasts = false;
        MessageBonusBlockImageButton.enabled = false;
        MessageShowBonusItemAnimator.SetBool("isShow", false);
        MessageShowBonusItemButtonX2Obj.SetActive(false);

        SlotManagerScript.RandomItemBonusDragDropForAdd = null;
        _messageIsDayBonus = false;

        PressOnBtnTop(1); // opened highscore on success added bonus after press "OK" in message
    }

    /// <summary>
    /// Popup with a one-deep queue. With nothing up and nothing queued, it shows at once. With
    /// another text up and nothing queued, it is stored; if the current message has no image, that
    /// message is hidden now so the stored one shows 0.5 s later, otherwise the stored one waits
    /// for the hide. The same text as shown, or a full queue, drops the call.
    /// </summary>
    public void MessageShow(string textEng, string textRus, float time = 2, int size = 30, Sprite image = null, bool isClickClose = false)
    {
        if (!_isMessageShowed && !_isShowMessageFromTemp)
        {
            MessageShowText.text = SettingsLanguageEng ? textEng : textRus;
            _isMessageShowed = true;

            // Sizes from size: canvas 500 × size, back 2300 × 4·size, text 900 wide with an image
            // or 1100 without; size 45 gives a height of 180.
            MessageShowRectTransfCanvas.sizeDelta = new Vector2(500, size);
            MessageShowRectTransfBack.sizeDelta = new Vector2(2300, size * 4);

            MessageShowBlockImageButton.enabled = false;

            if (image != null)
            {
                MessageShowRectTransfText.sizeDelta = new Vector2(900, size * 4);
                MessageShowImage.enabled = true;
                MessageShowImage.sprite = image;
            }
            else
            {
                MessageShowRectTransfText.sizeDelta = new Vector2(1100, size * 4);
                MessageShowImage.enabled = false;
                MessageShowImage.sprite = null;
            }

            // Timed messages hide after time seconds and let clicks through. Click-close messages
            // ignore time, block clicks and enable their close button after 0.5 s.
            if (!isClickClose)
            {
                Invoke("InvokeMessageHide", time);
                MessageShowBlockImageObj.SetActive(false);
                MessageShowCanvasGroup.blocksRaycasts = false;
            }
            else
            {
                time = 0.5f;
                Invoke("InvokeMessageClickCloseOn", time);
                MessageShowBlockImageObj.SetActive(true);
                MessageShowCanvasGroup.blocksRaycasts = true;
            }

            MessageShowAnimator.SetBool("isShow", true);
        }
        else if(MessageShowText.text != (SettingsLanguageEng ? textEng : textRus) && !_isShowMessageFromTemp)
        {
            _messageTextEngTemp = textEng;
            _messageTextRusTemp = textRus;
            _messageTimeTemp = time;
            _messageImageTemp = image;
            // Cleared here; set again when the stored message appears.
            _isMessageShowed = false;
            _isShowMessageFromTemp = true;
            _messageSizeTemp = size;
            _isWaitTurnTemp = true;
            _isClickCloseTemp = isClickClose;

            // A disabled image means the current message has no picture, so it is hidden at once.
            if (!MessageShowImage.enabled)
            {
                InvokeMessageHide();
            }
        }
    }

    /// <summary>
    /// Shows the stored message with the same layout rules as MessageShow.
    /// </summary>
    public void InvokeMessageShowFromTemp()
    {
        _isMessageShowed = true;
        _isShowMessageFromTemp = false;

        MessageShowText.text = SettingsLanguageEng ? _messageTextEngTemp : _messageTextRusTemp;

        MessageShowRectTransfCanvas.sizeDelta = new Vector2(500, _messageSizeTemp);
        MessageShowRectTransfBack.sizeDelta = new Vector2(2300, _messageSizeTemp * 4);

        if (_messageImageTemp != null)
        {
            MessageShowText.rectTransform.sizeDelta = new Vector2(900, _messageSizeTemp * 4);
            MessageShowImage.enabled = true;
            MessageShowImage.sprite = _messageImageTemp;
        }
        else
        {
            MessageShowText.rectTransform.sizeDelta = new Vector2(1100, _messageSizeTemp * 4);
            MessageShowImage.enabled = false;
            MessageShowImage.sprite = null;
        }

        if (!_isClickCloseTemp)
        {
            Invoke("InvokeMessageHide", _messageTimeTemp);
            MessageShowBlockImageObj.SetActive(false);
            MessageShowCanvasGroup.blocksRaycasts = false;
        }
        else
        {
            _messageTimeTemp = 0.5f;
            Invoke("InvokeMessageClickCloseOn", _messageTimeTemp);
            MessageShowBlockImageObj.SetActive(true);
            MessageShowCanvasGroup.blocksRaycasts = true;
        }

        MessageShowAnimator.SetBool("isShow", true);
    }

    /// <summary>
    /// Hides the popup; a waiting message is scheduled once, 0.5 s later.
    /// </summary>
    public void InvokeMessageHide()
    {
        CancelInvoke("InvokeMessageHide");
        if (_isWaitTurnTemp)
        {
            CancelInvoke("InvokeMessageShowFromTemp");
            Invoke("InvokeMessageShowFromTemp", 0.5f);
            _isWaitTurnTemp = false;
        }
        _isMessageShowed = false;
        MessageShowAnimator.SetBool("isShow", false);
    }

    /// <summary>
    /// Enables the close button of a click-close message.
    /// </summary>
    public void InvokeMessageClickCloseOn()
    {
        CancelInvoke("InvokeMessageClickCloseOn");

        MessageShowBlockImageButton.enabled = true;
    }

    /// <summary>
    /// Closes the popup on a click and drops any waiting message.
    /// </summary>
    public void PressOnMessageBlockImageButton()
    {
        // Playsounds
        SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();

        _isWaitTurnTemp = false;
        _isShowMessageFromTemp = false;
        _isMessageShowed = false;
        MessageShowAnimator.SetBool("isShow", false);
        MessageShowCanvasGroup.blocksRaycasts = false;
        MessageShowBlockImageButton.enabled = false;
        MessageShowBonusItemAnimator.SetBool("isShow", false);
    }

    /// <summary>
    /// Explains the new-game bonus boxes: 0 is score, 1 gold, 2 cheese, using the same 10 + 20
    /// arithmetic as CheckAdsAndSetBonuses.
    /// </summary>
    public void PressOnAdsBoxBonus(int indexBox)
    {
        string engMessage = string.Empty;
        string rusMessage = string.Empty;
        var bonus = 0;

        var image = SlotManagerScript.UserDataManagerScript.AdsImage;
        var video = SlotManagerScript.UserDataManagerScript.AdsVideo;

        if (image)
        {
            bonus += 10;
        }
        if (video)
        {
            bonus += 20;
        }

        switch (indexBox)
        {
            case 0:
                if (bonus == 0)
                {
                    engMessage = "For gain bonus score (to 30%) turn on ads";
                    rusMessage = "Для получения бонуса к очкам \n\r (до 30%) включите рекламу";
                }
                else
                {
                    engMessage = string.Format("After the game, the score \n\r received will increase by {0}%", bonus);
                    rusMessage = string.Format("После игры полученные \n\r очки увеличатся на {0}%", bonus);
                }
                MessageShow(engMessage, rusMessage, 3, 45);
                break;
            case 1:
                if (bonus == 0)
                {
                    engMessage = "To gain the bonus gold (to 30%) turn on ads";
                    rusMessage = "Для получения бонуса к золоту \n\r (до 30%) включите рекламу";
                }
                else
                {
                    engMessage = string.Format("After the game received \n\r a gold will increase by {0}%", bonus);
                    rusMessage = string.Format("После игры полученное \n\r золото увеличится на {0}%", bonus);
                }
                MessageShow(engMessage, rusMessage, 3, 45);
                break;
            case 2:
                if (image && video)
                {
                    engMessage = "After the game you get the Cheese";
                    rusMessage = "После игры вы получите Сыр";
                }else {
                    engMessage = "To gain Cheese turn on all ads";
                    rusMessage = "Для получения Сыра \n\r включите всю рекламу";
                }
                MessageShow(engMessage, rusMessage, 3, 45);
                break;
        }
    }

    /// <summary>
    /// Item info on tap, ignored while choosing a count, selling or dragging. Index 0 is the cheese
    /// slot, 1 to 6 are stash slots 0 to 5, and 7 and up are inventory slots from 0, so 9 is
    /// inventory slot 2. An empty slot, or an id without text, shows nothing.
    /// </summary>
    public void PressOnInvShowMessageAboutItem(int indexSlot)
    {
        if (!SlotManagerScript.IsStartSelectCountInPanel &&
            !SlotManagerScript.IsStartSell && !SlotManagerScript.IsStartDragDrop)
        {
            int item = 0;
            Sprite itemSprite = null;

            if (indexSlot > 0)
            {
                if (indexSlot <= 6)
                {
                    indexSlot -= 1; //Делаем с 0 на который указывает переменная
                    item = SlotManagerScript.SlotsStashScripts[indexSlot].ItemInSlotId;
                    if (SlotManagerScript.SlotsStashScripts[indexSlot].ItemInSlotId != 0)
                    {
                        itemSprite = SlotManagerScript.SlotsStashScripts[indexSlot].ItemInSlot.Sprite;
                    }
                }
                else
                {
                    indexSlot -= 7; //Делаем с 0 на который указывает переменная

                    item = SlotManagerScript.SlotsInvScripts[indexSlot].ItemInSlotId;
                    if (SlotManagerScript.SlotsInvScripts[indexSlot].ItemInSlotId != 0)
                    {
                        itemSprite = SlotManagerScript.SlotsInvScripts[indexSlot].ItemInSlot.Sprite;
                    }
                }
            }
            else
            {
                // presses cheese
                MessageShow(ITEM_INFO_CHEESE_ENG,
                    ITEM_INFO_CHEESE_RUS, 1, 80,
                    SlotManagerScript.SlotItemCheeses.ItemInSlot.Sprite, true);
            }

            // 1 - DUST, 2 - SMOKE, 3 - CLARITY, 4 - TANGO,
            // 5 - MANGO, 6 - CHEESE, 7 - SALVE, 8 - BOTTLE,
            // 9 - STICK, 10 - WAND, 11 - MEKANSM, 12 - ARCANE,
            // 13 - GUARDIAN, 14 - MIDAS, 15 - FAERIE

            switch (item)
            {
                // The cheese path leaves item at 0, so no case matches it.
                case 25:
                    MessageShow(ITEM_INFO_DUST_ENG,
                        ITEM_INFO_DUST_RUS, 1, 70, itemSprite, true);
                    break;
                case 27:
                    MessageShow(ITEM_INFO_SMOKE_ENG,
                        ITEM_INFO_SMOKE_RUS, 1, 70, itemSprite, true);
                    break;
                case 24:
                    MessageShow(ITEM_INFO_CLARITY_ENG,
                        ITEM_INFO_CLARITY_RUS, 1, 70, itemSprite, true);
                    break;
                case 26:
                    MessageShow(ITEM_INFO_TANGO_ENG,
                        ITEM_INFO_TANGO_RUS, 1, 70, itemSprite, true);
                    break;
                case 30:
                    MessageShow(ITEM_INFO_MANGO_ENG,
                        ITEM_INFO_MANGO_RUS, 1, 90, itemSprite, true);
                    break;
                case 28:
                    MessageShow(ITEM_INFO_SALVE_ENG,
                        ITEM_INFO_SALVE_RUS, 1, 70, itemSprite, true);
                    break;
                case 143:
                    MessageShow(ITEM_INFO_BOTTLE_ENG,
                        ITEM_INFO_BOTTLE_RUS, 1, 70, itemSprite, true);
                    break;
                case 11:
                    MessageShow(ITEM_INFO_STICK_ENG,
                        ITEM_INFO_STICK_RUS, 1, 140, itemSprite, true);
                    break;
                case 150:
                    MessageShow(ITEM_INFO_WAND_ENG,
                        ITEM_INFO_WAND_RUS, 1, 150, itemSprite, true);
                    break;
                case 69:
                    MessageShow(ITEM_INFO_MEKANSM_ENG,
                        ITEM_INFO_MEKANSM_RUS, 1, 130, itemSprite, true);
                    break;
                case 70:
                    MessageShow(ITEM_INFO_ARCANE_ENG,
                        ITEM_INFO_ARCANE_RUS, 1, 100, itemSprite, true);
                    break;
                case 71:
                    MessageShow(ITEM_INFO_GUARDIAN_ENG,
                        ITEM_INFO_GUARDIAN_RUS, 1, 150, itemSprite, true);
                    break;
                case 80:
                    MessageShow(ITEM_INFO_MIDAS_ENG,
                        ITEM_INFO_MIDAS_RUS, 1, 100, itemSprite, true);
                    break;
                case 153:
                    MessageShow(ITEM_INFO_FF_ENG,
                        ITEM_INFO_FF_RUS, 1, 90, itemSprite, true);
                    break;
            }
        }
    }

    /// <summary>
    /// Ad bonus button: refused with a sound while the wait runs, otherwise the press is logged and
    /// the video requested.
    /// </summary>
    public void PressOnGetBonusItemForAds()
    {
        if (TimerBonusItemCurrent != 0)
        {
            // Playsounds
            SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
            return;
        }

        SlotManagerScript.App42Script.SendLog("Pressed button - Bonus for ads");

        SlotManagerScript.AppodealManagerScript.DoShowVideoForBonusWithWait();
    }

    /// <summary>
    /// Starts the wait: 5 s plus half of RandomBonusItem, with integer division; 7 gives 8 s.
    /// </summary>
    public void NewTimerRandomBonusItem()
    {
        UserPanelTimerBonusItemCooldownImage.enabled = true;
        UserPanelTimerBonusItemCooldownText.enabled = true;
        TimerBonusItemMax = 5 + (SlotManagerScript.UserDataManagerScript.RandomBonusItem / 2);
        TimerBonusItemCurrent = TimerBonusItemMax;
        TimerBonusItemCurrentView = TimerBonusItemMax - 1;
        // Ticks at once and then every second.
        InvokeRepeating("DoTimerRandomBonusItemInvoke", 0, 1);

        BonusItemPS2.enableEmission = false;
    }

    /// <summary>
    /// Each tick shows the remaining count minus one, then decrements it; the text hides on the
    /// last step and, at 0, the cooldown image hides and the repeat stops. With 8, the texts run
    /// from 7 to 1, and the stop comes on the ninth tick, 8 s after the start.
    /// </summary>
    private void DoTimerRandomBonusItemInvoke()
    {
        if (TimerBonusItemCurrent > 0)
        {
            if (TimerBonusItemCurrent == 1)
            {
                UserPanelTimerBonusItemCooldownText.enabled = false;
            }
            UserPanelTimerBonusItemCooldownText.text = (TimerBonusItemCurrent - 1).ToString();
            TimerBonusItemCurrent--;
        }
        else
        {
            UserPanelTimerBonusItemCooldownImage.enabled = false;
            TimerBonusItemCurrent = 0;
            CancelInvoke("DoTimerRandomBonusItemInvoke");
        }
    }

    /// <summary>
    /// Preview tick while the user panel is open: frozen with particles off while the wait runs,
    /// otherwise a random possible bonus is shown in the next of three slots. The count is a random
    /// base times 1 + 0.05 per RandomBonusItem, truncated: base 10 with 4 gives 12. Only a preview;
    /// the bonus actually given comes from SlotManagerScript.
    /// </summary>
    private void InvokeBonusAnimate()
    {
        if (TimerBonusItemCurrent > 0)
        {
            BonusItemAnimator.speed = 0;
            if (BonusItemPS2.enableEmission)
            {
                BonusItemPS2.enableEmission = false;
            }
            return;
        }
        else
        {
            BonusItemAnimator.speed = 1;
            if (!BonusItemPS2.enableEmission)
            {
                BonusItemPS2.enableEmission = true;
            }
        }

        // Random.Range with int bounds excludes the upper bound, so the index stays inside the
        // list.
        var randomItemBonus = SlotManagerScript.RandomItemBonusList[UnityEngine.Random.Range(0, SlotManagerScript.RandomItemBonusList.Length)];
        var randomItemBonusCount = (int)(UnityEngine.Random.Range(randomItemBonus.BonusCountMin, randomItemBonus.BonusCountMax) *
                (1 + SlotManagerScript.UserDataManagerScript.RandomBonusItem*0.05f));

        BonusImages[indexImage].sprite = SlotManagerScript.ItemDataScript.GetSpriteItemSupplyById(randomItemBonus.BonusId);
        BonusCounts[indexImage].text = randomItemBonusCount.ToString();

        if (indexImage == 2)
        {
            indexImage = 0;
        }
        else
        {
            indexImage++;
        }
    }

    /// <summary>
    /// Merges a server batch into the chat. A first batch of two or more messages gets its times
    /// moved back by count down to 1 seconds, so three messages move by 3, 2 and 1 s. Later batches
    /// first trim a list that is over 50.
    /// </summary>
    public void SetGettedMessagesInChat(List<MessageChat> messagesList)
    {
        if (!CurrentMessagesList.Any() && messagesList.Count > 1)
        {
            int startSecond = messagesList.Count;
            foreach (MessageChat msg in messagesList)
            {
                msg.MsgDateTime = msg.MsgDateTime.AddSeconds(-startSecond);
                startSecond--;
            }
        }
        else
        {
            if (CurrentMessagesList.Count > MESSAGE_MAX_COUNT)
            {
                // The oldest Count - 50 lines are candidates, 3 of 53 for example; candidates that
                // are confirmed and present in this batch are kept.
                List<MessageChat> removeList = CurrentMessagesList.GetRange(0, (CurrentMessagesList.Count - MESSAGE_MAX_COUNT));

                foreach (MessageChat msg in messagesList)
                {
                    var readyMsg = removeList.FirstOrDefault(x => x.MsgId == msg.MsgId && x.IsReady);
                    if (readyMsg != null)
                        removeList.Remove(readyMsg);
                }

                foreach (MessageChat foundMsg in removeList)
                {
                    CurrentMessagesList.Remove(foundMsg);
                }

                removeList.Clear();
            }
        }

        foreach (MessageChat msg in messagesList)
        {
            // Ids already in the list are skipped.
            if (CurrentMessagesList.Any(x => x.MsgId == msg.MsgId))
                continue;

            // An own unconfirmed line with the same device, name and text is taken as this server
            // message: it gets the server time and id and becomes confirmed.
            var foundNotReady = CurrentMessagesList.FirstOrDefault(x => x.MsgDeviceId == msg.MsgDeviceId
                    && x.PlayerName == msg.PlayerName
                    && x.MsgText == msg.MsgText && x.IsReady == false);

            if (foundNotReady != null)
            {
                foundNotReady.MsgDateTime = msg.MsgDateTime;
                foundNotReady.IsReady = true;
                foundNotReady.MsgId = msg.MsgId;
            }
            else
            {
                CurrentMessagesList.Add(msg);
            }

            // Update player names by device id
            foreach (MessageChat msgList in CurrentMessagesList)
            {
                // Every line from that device takes the name in the batch.
                if (msgList.MsgDeviceId == msg.MsgDeviceId && msgList.PlayerName != msg.PlayerName)
                {
                    msgList.PlayerName = msg.PlayerName;
                }
            }
        }

        UpdateChat();
    }

    /// <summary>
    /// Rebuilds the whole chat text: unconfirmed lines in gray with a marker; confirmed ones with a
    /// gray HH:mm:ss time, a red Admin for MsgType 1, a blue name for the player's own device, or
    /// the plain name otherwise.
    /// </summary>
    private void UpdateChat()
    {
        string allMessages = string.Empty;
        for (int i = 0; i < CurrentMessagesList.Count; i++)
        {
            var msg = CurrentMessagesList[i];

            var addLine = string.Empty;
            if (!msg.IsReady)
            {
                addLine = string.Format(COLOR_GRAY + "<size=25>>>>>>></size> {0}: {1}" + COLOR_END + " \n\r", msg.PlayerName, msg.MsgText);
            }
            else
            {
                addLine = string.Format(COLOR_GRAY + "<size=25>{0}</size>" + COLOR_END + " {1}: {2}" + "\n\r",
                    msg.MsgDateTime.ToString("HH:mm:ss"), msg.MsgType == 1 ? COLOR_RED + (SettingsLanguageEng ? "Admin" : "Админ") + COLOR_END
                    : msg.MsgDeviceId == SlotManagerScript.UserDataManagerScript.DeviceId
                        ? COLOR_BLUE + msg.PlayerName + COLOR_END : msg.PlayerName, msg.MsgText);
            }

            allMessages += addLine;
        }

        ChatLinesText.text = allMessages;
    }

    /// <summary>
    /// Sends the typed message. It needs a name, skips blank text, clears text that contains a
    /// backslash, and shows the message in gray until the server copy confirms it.
    /// </summary>
    public void SendMessageToChat()
    {
        if (SlotManagerScript.UserDataManagerScript.PlayerNameNotNull == NONAME_ENG)
        {
            MessageShow("Enter your name!", "Введите свое имя!", 2, 30);
            return;
        }

        SlotManagerScript.SoundsPlayScript.AudioEndSlot.Play();

        // Blank means empty after removing '#', backslashes and spaces; "# #" only focuses the
        // field again.
        if (String.IsNullOrEmpty(MessageInputField.text.Replace('#', ' ').Replace('\\', ' ').Replace(" ", string.Empty)))
        {
            MessageInputField.ActivateInputField();
            return;
        }

        const string backslash = @"\";
        // Any backslash clears the field instead of sending.
        if (MessageInputField.text.Any(x => x == backslash.First()))
        {
            MessageInputField.text = string.Empty;
            MessageInputField.ActivateInputField();
            return;
        }

        MessageChat myMess = new MessageChat()
        {
	        MsgDeviceId = SlotManagerScript.UserDataManagerScript.DeviceId,
			PlayerName = SlotManagerScript.UserDataManagerScript.PlayerNameNotNull,
			MsgText = MessageInputField.text.Replace('#', ' ')
		};

        // An identical unconfirmed line, also one under the placeholder name, is not sent twice;
        // the field is cleared either way.
        MessageChat foundMsg =
            CurrentMessagesList.FirstOrDefault(
                x =>
                    x.MsgDeviceId == myMess.MsgDeviceId &&
                    (x.PlayerName == myMess.PlayerName || x.PlayerName == NONAME_ENG) &&
                    x.MsgText == myMess.MsgText && x.IsReady == false);

        if (foundMsg == null)
        {
            CurrentMessagesList.Add(myMess);

            // The raw field text is sent, while the local line has '#' replaced by spaces.
            SlotManagerScript.App42Script.SendMessageInChat(MessageInputField.text, 0);

            string addLine = string.Format(COLOR_GRAY + "<size=25>>>>>>></size> {0}: {1}" + COLOR_END + " \n\r",
                myMess.PlayerName, myMess.MsgText);
            // Appended directly instead of rebuilding everything through UpdateChat.
            ChatLinesText.text += addLine;
        }

        MessageInputField.text = string.Empty;
        MessageInputField.ActivateInputField();
    }

    public void DoBeginInputChat()
    {
        IsBeginInputChat = true;
    }

    public void DoEndInputChat()
    {
        IsBeginInputChat = false;
    }

    /// <summary>
    /// Only sends the request; nothing here changes the list.
    /// </summary>
    public void GetMessagesChat()
    {
        SlotManagerScript.App42Script.GetMessagesToChat();
    }

    /// <summary>
    /// Enables or disables the game-side canvases and activates or deactivates its objects.
    /// </summary>
    public void DoGameCanvasesVisible(bool value)
    {
        foreach (Canvas canvas in CanvasesForHideGame)
        {
            canvas.enabled = value;
        }

        foreach (GameObject go in GameObjectsForHideGame)
        {
            go.SetActive(value);
        }
    }

    /// <summary>
    /// Menu counterpart of DoGameCanvasesVisible.
    /// </summary>
    public void DoMenuCanvasesVisible(bool value)
    {
        foreach (Canvas canvas in CanvasesForHideMenu)
        {
            canvas.enabled = value;
        }

        foreach (GameObject go in GameObjectsForHideMenu)
        {
            go.SetActive(value);
        }
    }

    /// <summary>
    /// Logs the press and opens this app's store page by its bundle identifier.
    /// </summary>
    public void PressOnBtnPlayMarket()
    {
        SlotManagerScript.App42Script.SendLog("Pressed button - PlayMarket");
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
    }

    /// <summary>
    /// Posts a screenshot with the Share class's title and message.
    /// </summary>
    public void PressOnBtnShare()
    {
        SlotManagerScript.ShareScript.PostScreenshot(Share.TITLE, Share.MESSAGE);
    }

    #endregion
}
