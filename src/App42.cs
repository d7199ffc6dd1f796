/*
 * Connects the game's managers to the App42 cloud services. Start initialises the SDK and builds
 * the storage, queue, log and timer services that every other method uses. Each request gets a
 * fresh response object whose error code and data are read as soon as the call returns, and the
 * results go straight to SlotManager's UserDataManager and MainMenu. Per-device storage records
 * are keyed by DeviceId and saved by updating them, or by inserting them when none exists.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.log;
using com.shephertz.app42.paas.sdk.csharp.message;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.timer;

/// <summary>
/// The game's cloud: players' data, highscores, chat, daily bonus, logs and game results on
/// App42, answered through the response classes of AssemblyCSharp.
/// </summary>
public class App42 : MonoBehaviour
{
    #region Const

    private const string API_KEY = "YOUR_APP42_API_KEY";
    private const string SECRET_KEY = "YOUR_APP42_SECRET_KEY";
    private const string DB_NAME = "GAME_DB";
    private const string COLLECTION_USER_DATA = "UserData";
    private const string COLLECTION_DAY_BONUS = "DayBonus";
    private const string COLLECTION_RESULT_SURVIVAL = "GameResultSurvival";
    private const string COLLECTION_RESULT_TRAINING = "GameResultTraining";
    private const string QUEUE_CHAT = "Chat";
    private const string LOG_MODULE = "Game";
    /// <summary>
    /// Milliseconds in one day, 24 × 60 × 60 × 1000 = 86,400,000, passed as each chat message's
    /// expiry.
    /// </summary>
    private const long CHAT_MESSAGE_EXPIRY = 24 * 60 * 60 * 1000;
    private const int TOP_COUNT = 50;
    private const string NONAME_ENG = "_noname_";

    private const string TEXT_SAVING_ENG = "Saving...";
    private const string TEXT_SAVING_RUS = "Сохранение...";
    private const string TEXT_SAVING_ERROR_ENG = "Saving error!";
    private const string TEXT_SAVING_ERROR_RUS = "Ошибка сохранения!";

    #endregion

    /// <summary>
    /// One row of a top list, as StorageResponse.getScores returns it.
    /// </summary>
    public class ScoreRow
    {
        public string DeviceId;
        public string PlayerName;
        public int Score;
        public int Place;
    }

    /// <summary>
    /// Start sets this again from the ManagerScripts object, and that value is the one every method
    /// uses.
    /// </summary>
    public SlotManager SlotManagerScript;

    private StorageService _storageService;
    private QueueService _queueService;
    private LogService _logService;
    private TimerService _timerService;

    private void Start()
    {
        // Relies on GameScene naming the managers' object ManagerScripts. The services are built
        // after Initialize, and every method below uses them, so none of them works before Start
        // has run.
        SlotManagerScript = GameObject.Find("ManagerScripts").GetComponent<SlotManager>();
        App42API.Initialize(API_KEY, SECRET_KEY);
        _storageService = App42API.BuildStorageService();
        _queueService = App42API.BuildQueueService();
        _logService = App42API.BuildLogService();
        _timerService = App42API.BuildTimerService();
    }

    #region User data

    public void GetUserData()
    {
        SlotManagerScript.MainMenuScript.UserDataLoadBegin();

        StorageResponse response = new StorageResponse();
        _storageService.FindDocumentByKeyValue(DB_NAME, COLLECTION_USER_DATA, "DeviceId", SlotManagerScript.UserDataManagerScript.DeviceId, response);
        int errorCode = response.GetErrorCode();
        bool isNewUser = errorCode == App42Exception.NotFound;
        // NotFound means a new device. Any code other than 0, after either the lookup or the
        // insert, ends in UserDataLoadError with none of the updates below.
        if (isNewUser)
        {
            // A new device gets its document with the starting values.
            StorageResponse insertResponse = new StorageResponse();
            // The local user data, converted to JSON, becomes the new document, so a new player
            // keeps the values already held locally.
            _storageService.InsertJSONDocument(DB_NAME, COLLECTION_USER_DATA, SlotManagerScript.UserDataManagerScript.ConvertUserDataJsonToStr(), insertResponse);
            errorCode = insertResponse.GetErrorCode();
        }
        else if (errorCode == 0)
        {
            // An existing document replaces the local data before the panel is redrawn.
            SlotManagerScript.UserDataManagerScript.CurrentUserData = response.getUserData();
            SlotManagerScript.UserDataManagerScript.UpdateUserPanelGui();
        }

        if (errorCode != 0)
        {
            SlotManagerScript.MainMenuScript.UserDataLoadError();
            return;
        }

        // These run for both found and new players, and isNewUser tells the menu which case it
        // was.
        SlotManagerScript.UserDataManagerScript.UpdateInvItems();
        SlotManagerScript.UserDataManagerScript.UpdateMomentalScoreAndMoney();
        SlotManagerScript.MainMenuScript.UserDataLoadGood(isNewUser);
    }

    public void SendUpdateUserData()
    {
        bool isEng = SlotManagerScript.MainMenuScript.SettingsLanguageEng;
        // The saving notice appears in the chosen language and stays for 1 s whether or not the
        // save succeeds; on failure only its text changes.
        SlotManagerScript.MainMenuScript.UserDataSavingText.text = isEng ? TEXT_SAVING_ENG : TEXT_SAVING_RUS;
        SlotManagerScript.MainMenuScript.UserDataSavingAnimator.SetBool("isShow", true);

        if (!SaveDocumentOfDevice(COLLECTION_USER_DATA, SlotManagerScript.UserDataManagerScript.ConvertUserDataJsonToStr()))
        {
            SlotManagerScript.MainMenuScript.UserDataSavingText.text = isEng ? TEXT_SAVING_ERROR_ENG : TEXT_SAVING_ERROR_RUS;
        }
        // Invoke calls InvokeHideUserDataSaving by its name as a string after one second, so
        // renaming that method stops the notice from hiding.
        Invoke("InvokeHideUserDataSaving", 1f);
    }

    private void InvokeHideUserDataSaving()
    {
        SlotManagerScript.MainMenuScript.UserDataSavingAnimator.SetBool("isShow", false);
    }

    /// <summary>
    /// Updates the device's document in the collection, or inserts it when there is none yet.
    /// </summary>
    private bool SaveDocumentOfDevice(string collection, string json)
    {
        StorageResponse response = new StorageResponse();
        // Updates the document with this DeviceId, and only on NotFound inserts it, reusing the
        // same response object. Any other update error returns false without an insert.
        _storageService.UpdateDocumentByKeyValue(DB_NAME, collection, "DeviceId", SlotManagerScript.UserDataManagerScript.DeviceId, json, response);
        int errorCode = response.GetErrorCode();
        if (errorCode == App42Exception.NotFound)
        {
            _storageService.InsertJSONDocument(DB_NAME, collection, json, response);
            errorCode = response.GetErrorCode();
        }
        return errorCode == 0;
    }

    #endregion

    #region Highscores

    public void GetTop50UserDataHighscores()
    {
        // HighscoreTopIsLoading stays true across the six requests below, which run one after
        // another. The table is then redrawn at the current HighscoreTopIndex.
        SlotManagerScript.MainMenuScript.HighscoreTopIsLoading = true;
        SlotManagerScript.MainMenuScript.LoadingHighscorePanelAnimator.SetBool("isShow", true);

        UserDataManager userData = SlotManagerScript.UserDataManagerScript;
        // Three top lists and three places, for total score, networth and cheeses, each keyed by
        // the document field of that name.
        SlotManagerScript.MainMenuScript.ListTopScores = GetTop50("ScoreTotal");
        SlotManagerScript.MainMenuScript.ListTopNetworth = GetTop50("Networth");
        SlotManagerScript.MainMenuScript.ListTopCheeses = GetTop50("GetCheeses");
        SlotManagerScript.MainMenuScript.MyScorePlace = GetMyPlace("ScoreTotal", userData.ScoreTotal);
        SlotManagerScript.MainMenuScript.MyNetworthPlace = GetMyPlace("Networth", userData.Networth);
        SlotManagerScript.MainMenuScript.MyCheesesPlace = GetMyPlace("GetCheeses", userData.GetCheeses);

        SlotManagerScript.MainMenuScript.HighscoreTopIsLoading = false;
        SlotManagerScript.MainMenuScript.LoadingHighscorePanelAnimator.SetBool("isShow", false);
        SlotManagerScript.MainMenuScript.UpdateTableHighscore(SlotManagerScript.MainMenuScript.HighscoreTopIndex);
    }

    private List<ScoreRow> GetTop50(string key)
    {
        StorageResponse response = new StorageResponse { IsForTop50 = true, Key = key };
        // Sorts documents by the key, highest first, and reads at most TOP_COUNT of them. The
        // response is given the key and the IsForTop50 flag before the call.
        _storageService.FindDocumentsOrderByDescending(DB_NAME, COLLECTION_USER_DATA, key, TOP_COUNT, response);
        return response.getScores();
    }

    private int GetMyPlace(string key, int value)
    {
        StorageResponse response = new StorageResponse { IsForTop50MyPlace = true };
        // Counts the documents whose key is greater than value, and the place is read from that
        // response.
        _storageService.FindCountOfDocumentsGreaterThan(DB_NAME, COLLECTION_USER_DATA, key, value, response);
        return response.getMyPlace();
    }

    public string GetNameStringForHighscore(string name)
    {
        // Only spaces are removed for the check. Null, empty or "   " give _noname_, while " cat "
        // comes back unchanged with its spaces.
        if (name == null || string.IsNullOrEmpty(name.Replace(" ", string.Empty)))
            return NONAME_ENG;
        return name;
    }

    #endregion

    #region Day bonus

    public void GetResultAndGiveDayBonusItem()
    {
        TimerResponse timerResponse = new TimerResponse();
        // The server's clock decides the day; without a server time, nothing is checked or given.
        _timerService.GetCurrentTime(timerResponse);
        DateTime? serverNow = timerResponse.getDateTimeNowOnServer();
        if (serverNow == null)
            return;

        StorageResponse response = new StorageResponse { IsForItemBonus = true };
        _storageService.FindDocumentByKeyValue(DB_NAME, COLLECTION_DAY_BONUS, "DeviceId", SlotManagerScript.UserDataManagerScript.DeviceId, response);
        int errorCode = response.GetErrorCode();
        // NotFound means there is no bonus record yet, and the code goes on with a count of 0. Any
        // other error stops here.
        if (errorCode != 0 && errorCode != App42Exception.NotFound)
            return;

        DateTime? lastBonus = response.getDayBonusItemDateTime();
        SlotManagerScript.UserDataManagerScript.DayBonusCount = errorCode == 0 ? response.getDayBonusCount() : 0;
        // One bonus a day: none yet, or the last one was given on an earlier day.
        if (lastBonus == null || lastBonus.Value.Date < serverNow.Value.Date)
        {
            // Only the calendar dates are compared. A last bonus at 23:59 and a server time of
            // 00:01 the next day give a bonus, while two requests on the same date give only one.
            SlotManagerScript.GetRandomItemBonus(true);
        }
    }

    public void SendUpdateRecordAboutDayBonusItem()
    {
        // The count is raised locally before saving, whatever the save returns. For example, a
        // count of 2 is stored with CountDayBonus 3.
        SlotManagerScript.UserDataManagerScript.DayBonusCount++;
        string json = "{\"DeviceId\":\"" + SlotManagerScript.UserDataManagerScript.DeviceId +
                      "\",\"CountDayBonus\":" + SlotManagerScript.UserDataManagerScript.DayBonusCount + "}";
        // Uses the same update-or-insert as user data, keyed by DeviceId.
        SaveDocumentOfDevice(COLLECTION_DAY_BONUS, json);
    }

    #endregion

    #region Chat

    public void SendMessageInChat(string text, int msgType)
    {
        // The payload is "deviceId#name#text#type", so a '#' in the text would break it apart.
        string payload = SlotManagerScript.UserDataManagerScript.DeviceId + "#" +
                         SlotManagerScript.UserDataManagerScript.PlayerNameNotNull + "#" +
                         text.Replace('#', ' ') + "#" + msgType;
        // For example, the text a#b with type 1 from a player named Kit gives id#Kit#a b#1. The
        // message expires after one day.
        _queueService.SendMessage(QUEUE_CHAT, payload, CHAT_MESSAGE_EXPIRY, new QueueResponse());
    }

    public void GetMessagesToChat()
    {
        QueueResponse response = new QueueResponse { IsGetMessages = true };
        _queueService.GetMessages(QUEUE_CHAT, response);
        List<MessageChat> messages = response.getMessageList();
        // A null list leaves the chat as it is, while an empty list is still passed on.
        if (messages != null)
        {
            SlotManagerScript.MainMenuScript.SetGettedMessagesInChat(messages);
        }
    }

    #endregion

    #region Logs and game results

    public void SendLog(string message)
    {
        // Info and Error both send the message under the module Game, and their responses are not
        // read.
        _logService.Info(message, LOG_MODULE, new LoggingResponse());
    }

    public void SendError(string message)
    {
        _logService.Error(message, LOG_MODULE, new LoggingResponse());
    }

    public void SendGameResultSurvival(string json)
    {
        // Each result is inserted as a new document, so one device's results add up instead of
        // replacing each other.
        _storageService.InsertJSONDocument(DB_NAME, COLLECTION_RESULT_SURVIVAL, json, new StorageResponse());
    }

    public void SendGameResultTraining(string json)
    {
        _storageService.InsertJSONDocument(DB_NAME, COLLECTION_RESULT_TRAINING, json, new StorageResponse());
    }

    #endregion
}
