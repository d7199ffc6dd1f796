/*
 * Receives App42 storage results through callbacks, stores them in fields, and exposes them
 * through getters. The caller sets the mode flags (IsForTop50, IsForTop50MyPlace, IsForItemBonus)
 * and Key before the request, because OnSuccess reads them to decide how to unpack the document
 * list. Each success first resets the result fields and then fills only the ones its mode needs.
 * Failures store an error code instead. Two getters, GetErrorCode and getScores, clear what they
 * return, so each result can be read only once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using SimpleJSON;

namespace AssemblyCSharp
{
    public class StorageResponse : App42CallBack
    {
        /// <summary>
        /// Starts as the raw response text from obj.ToString(). It is replaced by the document's
        /// JSON only in plain mode when exactly one document came back.
        /// </summary>
        private string _result = string.Empty;
        /// <summary>
        /// After a success this is null until the single-document branch sets it to true or false,
        /// so null means that branch did not run.
        /// </summary>
        private bool? _resultAddOrUpdate = false;
        private int _resultException;
        private DateTime? _resultUpdatedAt = null;
        private List<string> _resultList;
        private IList<App42.ScoreRow> _resultScores;

        public bool IsForTop50;
        public bool IsForTop50MyPlace;
        private const string NONAME_ENG = "_noname_";
        /// <summary>
        /// Stays -1 unless my-place mode received a document list.
        /// </summary>
        private int _myPlace;
        
        /// <summary>
        /// Name of the JSON field read as the score in top-50 mode.
        /// </summary>
        public string Key;
        public bool IsForItemBonus;
        private string _docId;
        private int _dayBonusCount;

        #region callback
        /// <summary>
        /// All fields are reset up front so a previous response cannot leak into this one. _docId
        /// is not reset and keeps its old value unless item-bonus mode runs.
        /// </summary>
        public void OnSuccess(object obj)
        {
            _resultAddOrUpdate = null;
            _resultUpdatedAt = null;
            _resultException = 0;
            _resultScores = new List<App42.ScoreRow>();
            _myPlace = -1;
            _dayBonusCount = -1;
            _resultList = new List<string>();
            
            _result = obj.ToString();
            if (obj is Storage)
            {
                Storage storage = (Storage)obj;
                IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList();
                // With no document list, only the reset defaults and the ToString text remain.
                if (jsonDocList != null)
                {
                    if (IsForTop50MyPlace)
                    {
                        // The place is the query's record count plus one, so 12 records gives
                        // place 13.
                        _myPlace = Convert.ToInt32(storage.GetRecordCount() + 1);
                    }
                    if (IsForItemBonus)
                    {
                        // Item-bonus mode reads only the first document, and First() throws on an
                        // empty list.
                        _docId = jsonDocList.First().GetDocId();
                        string deviceDate = jsonDocList.First().GetUpdatedAt();
                        JObject json = JSON.Parse(jsonDocList.First().GetJsonDoc());
                        // CountDayBonus is stored as a string, and Int32.Parse throws if it is
                        // absent or not numeric.
                        _dayBonusCount = Int32.Parse((string)json["CountDayBonus"]);
                        // The update stamp is split at 'T'. The date part goes through
                        // Convert.ToDateTime, and only the hours and minutes of the time part are
                        // added. A time part of 14:37:52.1Z gives that date plus 14 h 37 min, and
                        // the seconds and suffix are dropped.
                        string[] splitWords = deviceDate.Split('T');
                        DateTime dateTime1 = Convert.ToDateTime(splitWords[0]);
                        string[] time = splitWords[1].Split(':');
                        TimeSpan tSpan = new TimeSpan(0, Convert.ToInt32(time[0]), Convert.ToInt32(time[1]), 0);
                        _resultUpdatedAt = dateTime1.Add(tSpan);
                    }
                    if (IsForTop50)
                    {
                        // Builds one score row per document in list order. The score comes from
                        // the field named by Key, and a blank name is replaced with the
                        // placeholder.
                        for (int i = 0; i < jsonDocList.Count; i++)
                        {
                            JObject json = JSON.Parse(jsonDocList[i].GetJsonDoc());
                            App42.ScoreRow score = new App42.ScoreRow 
                            {
                                DeviceId = (string)json["DeviceId"],
                                PlayerName = GetNameStringForHighscore((string)json["PlayerName"]),
                                Score = Int32.Parse((string)json[Key])
                            };
                            _resultScores.Add(score);
                        }
                    }
                    // Plain mode. Several documents fill _resultList with raw JSON strings, while
                    // exactly one replaces _result. An empty list makes First() throw.
                    if (!IsForTop50 && !IsForTop50MyPlace)
                    {
                        if (jsonDocList.Count > 1)
                        {
                            for (int i = 0; i < jsonDocList.Count; i++)
                            {
                                _resultList.Add(jsonDocList[i].GetJsonDoc());
                            }
                        }
                        else
                        {
                            _result = jsonDocList.First().GetJsonDoc();
                            // True when the single document has a non-empty id.
                            _resultAddOrUpdate = !String.IsNullOrEmpty(jsonDocList.First().GetDocId());
                        }
                    }
                }
            }
        }

        public void OnException(Exception e)
        {
            // The cast assumes an App42Exception, and any other exception type throws
            // InvalidCastException here.
            App42Exception ex = (App42Exception)e;
            _resultException = ex.GetAppErrorCode();
            Debug.LogWarning("Exception is : " + e);
        }
        #endregion

        #region Getters

        /// <summary>
        /// Read-and-clear: the stored code is returned once, and later calls return 0 until another
        /// failure arrives.
        /// </summary>
        public int GetErrorCode()
        {
            int temp = _resultException;
            _resultException = 0;
            return temp;
        }

        public string getResultStr()
        {
            return _result;
        }

        /// <summary>
        /// Returns a copy and empties the internal list, so a second call returns null. It also
        /// returns null when no rows were parsed.
        /// </summary>
        public List<App42.ScoreRow> getScores()
        {
            if (_resultScores != null)
            {
                if (_resultScores.Count > 0)
                {
                    List<App42.ScoreRow> temp = new List<App42.ScoreRow>();
                    temp.AddRange(_resultScores);
                    _resultScores.Clear();
                    return temp;
                }
            }
            return null;
        }

        public int getMyPlace()
        {
            return _myPlace;
        }

        /// <summary>
        /// Parses _result as a full user record. This throws when _result is still the ToString
        /// text or lacks any required field.
        /// </summary>
        public UserDataManager.UserData getUserData()
        {
            if (!String.IsNullOrEmpty(_result))
            {
                JObject json = JSON.Parse(_result);
                return ConvertJsonToUserData(json);
            }
            return null;
        }

        public bool? getResultAddOrUpdate()
        {
            // The check is equivalent to returning the field directly: null, true or false.
            if (_resultAddOrUpdate != null)
            {
                return _resultAddOrUpdate;
            }
            return null;
        }
        
        public DateTime? getDayBonusItemDateTime()
        {
            return _resultUpdatedAt;
        }
        public string getDayBonusDocId()
        {
            return _docId;
        }
        public int getDayBonusCount()
        {
            return _dayBonusCount;
        }
        #endregion

        /// <summary>
        /// Every field is required as a string. Int32.Parse and bool.Parse throw when a value is
        /// missing or malformed, and bool.Parse accepts "True" or "false" in any letter case.
        /// </summary>
        private UserDataManager.UserData ConvertJsonToUserData(JObject json)
        {
            UserDataManager.UserData userData = new UserDataManager.UserData
            {
                DeviceId = (string)json["DeviceId"],
                PlayerName = (string)json["PlayerName"],
                
                ScoreTotal = Int32.Parse((string)json["ScoreTotal"]),
                BestScore = Int32.Parse((string)json["BestScore"]),
                Money = Int32.Parse((string)json["Money"]),

                Created = Int32.Parse((string)json["Created"]),
                MaxInARow = Int32.Parse((string)json["MaxInARow"]),
                GamesSurvival = Int32.Parse((string)json["GamesSurvival"]),
                GamesTraining = Int32.Parse((string)json["GamesTraining"]),
                TimeSurvival = Int32.Parse((string)json["TimeSurvival"]),
                TimeTraining = Int32.Parse((string)json["TimeTraining"]),

                AdsVideo = bool.Parse((string)json["AdsVideo"]),
                AdsImage = bool.Parse((string)json["AdsImage"]),
                AdsVideoShowed = Int32.Parse((string)json["AdsVideoShowed"]),
                AdsImageShowed = Int32.Parse((string)json["AdsImageShowed"]),
                AdsVideoFinished = Int32.Parse((string)json["AdsVideoFinished"]),
                AdsImageClicked = Int32.Parse((string)json["AdsImageClicked"]),

                InvSlotId1 = Int32.Parse((string)json["InvSlotId1"]),
                InvSlotId2 = Int32.Parse((string)json["InvSlotId2"]),
                InvSlotId3 = Int32.Parse((string)json["InvSlotId3"]),
                InvSlotId4 = Int32.Parse((string)json["InvSlotId4"]),
                InvSlotId5 = Int32.Parse((string)json["InvSlotId5"]),
                InvSlotId6 = Int32.Parse((string)json["InvSlotId6"]),

                InvSlotCount1 = Int32.Parse((string)json["InvSlotCount1"]),
                InvSlotCount2 = Int32.Parse((string)json["InvSlotCount2"]),
                InvSlotCount3 = Int32.Parse((string)json["InvSlotCount3"]),
                InvSlotCount4 = Int32.Parse((string)json["InvSlotCount4"]),
                InvSlotCount5 = Int32.Parse((string)json["InvSlotCount5"]),
                InvSlotCount6 = Int32.Parse((string)json["InvSlotCount6"]),

                StashSlotId1 = Int32.Parse((string)json["StashSlotId1"]),
                StashSlotId2 = Int32.Parse((string)json["StashSlotId2"]),
                StashSlotId3 = Int32.Parse((string)json["StashSlotId3"]),
                StashSlotId4 = Int32.Parse((string)json["StashSlotId4"]),
                StashSlotId5 = Int32.Parse((string)json["StashSlotId5"]),
                StashSlotId6 = Int32.Parse((string)json["StashSlotId6"]),

                StashSlotCount1 = Int32.Parse((string)json["StashSlotCount1"]),
                StashSlotCount2 = Int32.Parse((string)json["StashSlotCount2"]),
                StashSlotCount3 = Int32.Parse((string)json["StashSlotCount3"]),
                StashSlotCount4 = Int32.Parse((string)json["StashSlotCount4"]),
                StashSlotCount5 = Int32.Parse((string)json["StashSlotCount5"]),
                StashSlotCount6 = Int32.Parse((string)json["StashSlotCount6"]),

                Skill0 = Int32.Parse((string)json["Skill0"]),
                Skill1 = Int32.Parse((string)json["Skill1"]),
                Skill2 = Int32.Parse((string)json["Skill2"]),
                Skill3 = Int32.Parse((string)json["Skill3"]),
                Skill4 = Int32.Parse((string)json["Skill4"]),

                RandomBonusItem = Int32.Parse((string)json["RandomBonusItem"]),

                Networth = Int32.Parse((string)json["Networth"]),

                GetCheeses = Int32.Parse((string)json["GetCheeses"]),
                Cheeses = Int32.Parse((string)json["Cheeses"])
            };
            return userData;
        }

        /// <summary>
        /// _resultList is non-null after any success, so this returns an empty list when the
        /// response was a single document. It returns null only before the first success.
        /// </summary>
        public List<UserDataManager.UserData> getAllUserData()
        {
            if (_resultList != null)
            {
                List<UserDataManager.UserData> listUserData = new List<UserDataManager.UserData>();
                foreach (var s in _resultList)
                {
                    JObject json = JSON.Parse(s);
                    listUserData.Add(ConvertJsonToUserData(json));
                }
                return listUserData;
            }
            return null;
        }

        /// <summary>
        /// Reads the ProgressArcana field from the stored single-document JSON.
        /// </summary>
        public string getProgressArcana()
        {
            string s = null;
            if (_result != null)
            {
                JObject json = JSON.Parse(_result);
                if (json != null)
                {
                    s = (string)json["ProgressArcana"];
                }
            }
            return s;
        }

        /// <summary>
        /// Null, empty or spaces-only names become the placeholder, so "   " gives "_noname_". Only
        /// spaces are stripped before the test, so a tab-only name is kept.
        /// </summary>
        private string GetNameStringForHighscore(string name)
        {
            if (name == null)
                return NONAME_ENG;

            if (String.IsNullOrEmpty( name.Replace(" ", String.Empty)))
                return NONAME_ENG;
            return name;
        }
    }
}
