/*
 * Shows Appodeal interstitial, video and rewarded-video ads at fixed points of the game, then
 * resumes play once an ad appears or the wait runs out. Each Do...WithWait entry slows time to a
 * quarter, shows the waiting animation, clears the result flags and starts a polling method every
 * 0.25 scaled seconds. The poller shows an ad as soon as one reports loaded, or gives up after
 * TIME_WAIT_ADS ticks. It then restores the time scale and hands control to MainMenuScript or the
 * bonus code. The poll counter _timerWaitAds is shared by all pollers, while SDK callbacks only
 * update flags and the ad counters on PlayerManager and UserDataManager.
 */
using UnityEngine;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class AppodealManager : MonoBehaviour, IInterstitialAdListener, IRewardedVideoAdListener, IVideoAdListener
{
    /// <summary>
    /// Timeout measured in polling ticks. Polls run every 0.25 scaled seconds at time scale 1/4,
    /// which is about one real second each. The timeout hits on the ninth tick, counter 8, about 8
    /// real seconds after the wait starts.
    /// </summary>
    private const int TIME_WAIT_ADS = 8;
    /// <summary>
    /// The image wait also tries a plain video once the counter exceeds this value. Because the
    /// test is strictly greater, the fallback starts at counter 4, the fifth tick.
    /// </summary>
    private const int TIME_WAIT_OTHER_ADS = 3;

    /// <summary>
    /// Results of the latest video wait. IsVideoFailed is set only on timeout, and IsVideoFinished
    /// is set only by the SDK finished callbacks.
    /// </summary>
    public bool IsVideoShowed;
    public bool IsVideoFinished;
    public bool IsVideoFailed;

    /// <summary>
    /// IsImageShowed also becomes true when the image wait falls back to a video, because either ad
    /// ends that wait.
    /// </summary>
    public bool IsImageShowed;
    public bool IsImageClicked;
    public bool IsImageFailed;

    /// <summary>
    /// Neither flag is set to true in this class. IsShowVideoBeforeResultGamePanel is cleared on
    /// show or timeout, while IsShowImageBeforeStartGame is cleared only when an ad shows.
    /// </summary>
    public bool IsShowVideoBeforeResultGamePanel;
    public bool IsShowImageBeforeStartGame;

    /// <summary>
    /// These flags tell InvokeVideoRewGood which reward to grant. They are set by the bonus entry
    /// points and cleared when the reward is given or the wait times out.
    /// </summary>
    public bool IsShowVideoForBonus;
    public bool IsShowVideoForBonusX2;

    /// <summary>
    /// Tick counter shared by all three pollers. The entry methods do not reset it; every success
    /// and timeout path sets it back to 0, so the next wait starts from zero.
    /// </summary>
    private int _timerWaitAds;

    /// <summary>
    /// Every path here goes through this reference, including the SDK callbacks, so it must be
    /// assigned before Init or any wait runs.
    /// </summary>
    public SlotManager SlotManagerScript;

    /// <summary>
    /// Registers this object for callbacks of all three ad kinds but pre-caches only interstitials.
    /// Every show call below is guarded by isLoaded.
    /// </summary>
    public void Init() 
    {
        string NEW_APP_KEY = "YOUR_APPODEAL_APP_KEY";
        Appodeal.initialize(NEW_APP_KEY, Appodeal.INTERSTITIAL | Appodeal.VIDEO | Appodeal.REWARDED_VIDEO);
        Appodeal.setLogging(true);

        // After calling initialize, you need to subscribe handlers
        // for events you are interested in. Let’s do it by implementing
        // an interface and then passing it to the SDK
        Appodeal.setInterstitialCallbacks(this);
        Appodeal.setVideoCallbacks(this);
        Appodeal.setRewardedVideoCallbacks(this);

        // Cache requested ad types only
        Appodeal.cache(Appodeal.INTERSTITIAL);
    }

    /// <summary>
    /// Quarter time scale slows the game behind the waiting animation and stretches each 0.25
    /// scaled-second poll to one real second. The flags are cleared first, so the !IsImageShowed
    /// timeout test reflects only this wait.
    /// </summary>
    public void DoShowImageBeforeGameStartWithWait()
    {
        Time.timeScale = 1 / 4f;
        IsImageShowed = false;
        IsImageClicked = false;
        IsImageFailed = false;
        SlotManagerScript.MainMenuScript.WaiterAdsAnimator.SetBool("isShow", true);
        InvokeRepeating("WaitShowingAdsImage", 0f, 1f / 4f);
    }

    /// <summary>
    /// Same wait as the image path, but it polls only for a plain video and continues to the result
    /// screen.
    /// </summary>
    public void DoShowVideoBeforeResultGamePanelWithWait()
    {
        Time.timeScale = 1 / 4f;
        IsVideoShowed = false;
        IsVideoFinished = false;
        IsVideoFailed = false;
        SlotManagerScript.MainMenuScript.WaiterAdsAnimator.SetBool("isShow", true);
        InvokeRepeating("WaitShowingAdsVideo", 0f, 1f / 4f);
    }

    /// <summary>
    /// The bonus flag is set before polling so InvokeVideoRewGood knows which reward to grant. Both
    /// bonus entries share WaitShowingAdsVideoRew.
    /// </summary>
    public void DoShowVideoForBonusWithWait()
    {
        Time.timeScale = 1 / 4f;
        IsVideoShowed = false;
        IsVideoFinished = false;
        IsVideoFailed = false;
        IsShowVideoForBonus = true;
        SlotManagerScript.MainMenuScript.WaiterAdsAnimator.SetBool("isShow", true);
        InvokeRepeating("WaitShowingAdsVideoRew", 0f, 1f / 4f);
    }

    /// <summary>
    /// Differs from DoShowVideoForBonusWithWait only in its flag, which routes the reward to
    /// DoBonusAfterAds.
    /// </summary>
    public void DoShowVideoForBonusX2WithWait()
    {
        Time.timeScale = 1 / 4f;
        IsVideoShowed = false;
        IsVideoFinished = false;
        IsVideoFailed = false;
        IsShowVideoForBonusX2 = true;
        SlotManagerScript.MainMenuScript.WaiterAdsAnimator.SetBool("isShow", true);
        InvokeRepeating("WaitShowingAdsVideoRew", 0f, 1f / 4f);
    }

    /// <summary>
    /// Each tick does the timeout check, then tries the interstitial, then the video fallback, then
    /// counts the tick. Trace: counters 0–3 try only the interstitial, 4–7 also try video, and
    /// counter 8 ends the wait.
    /// </summary>
    public void WaitShowingAdsImage()
    {
        // On timeout the game still starts survival; the failure is only reported through
        // SendError.
        if (_timerWaitAds >= TIME_WAIT_ADS && !IsImageShowed)
        {
            Time.timeScale = 1;
            _timerWaitAds = 0;
            SlotManagerScript.MainMenuScript.WaiterAdsAnimator.SetBool("isShow", false);
            CancelInvoke("WaitShowingAdsImage");
            IsImageShowed = false;
            IsImageClicked = false;
            IsImageFailed = true;
            SlotManagerScript.MainMenuScript.NewStartSurvival();
            SlotManagerScript.App42Script.SendError("Timeout ads");
            return;
        }

        // Check if interstitial ad is loaded and ready to be shown
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
        {
            bool result = Appodeal.show(Appodeal.INTERSTITIAL);
            // "result" will be true if at least one ad unit is loaded and can be presented
            // at the time of the show request
            if (result)
            {
                // Interstitial path: the time scale is restored and survival starts in this same
                // tick, with no delay.
                Time.timeScale = 1f;
                CancelInvoke("WaitShowingAdsImage");
                SlotManagerScript.MainMenuScript.WaiterAdsAnimator.SetBool("isShow", false);
                SlotManagerScript.PlayerManagerScript.AdsImageShowed++;
                SlotManagerScript.UserDataManagerScript.AdsImageShowed++;
                IsImageShowed = true;
                _timerWaitAds = 0;
                IsShowImageBeforeStartGame = false;
                SlotManagerScript.MainMenuScript.NewStartSurvival();
                return;
            }
        }
        // Strictly greater than 3, so the video fallback first runs at counter 4.
        if (_timerWaitAds > TIME_WAIT_OTHER_ADS && !IsImageShowed)
        {
            if (Appodeal.isLoaded(Appodeal.VIDEO))
            {
                bool result = Appodeal.show(Appodeal.VIDEO);
                // "result" will be true if at least one ad unit is loaded and can be presented
                // at the time of the show request
                if (result)
                {
                    // no stop time scale, because video animated.
                    CancelInvoke("WaitShowingAdsImage");
                    SlotManagerScript.MainMenuScript.WaiterAdsAnimator.SetBool("isShow", false);
                    // A fallback video is counted in the video counters, not the image ones, yet
                    // it still sets IsImageShowed to end the wait.
                    SlotManagerScript.PlayerManagerScript.AdsVideoShowed++;
                    SlotManagerScript.UserDataManagerScript.AdsVideoShowed++;
                    IsImageShowed = true;
                    _timerWaitAds = 0;
                    IsShowImageBeforeStartGame = false;
                    // The time scale stays at 1/4 until InvokeImageGood runs. 0.1 scaled seconds
                    // is about 0.4 real seconds at that scale.
                    Invoke("InvokeImageGood", 0.1f);
                    SlotManagerScript.App42Script.SendLog("Ads not shown, only video ads");
                    return;
                }
            }
        }

        // Reached only when nothing was shown on this tick.
        _timerWaitAds++;
    }

    /// <summary>
    /// Delayed finish for the fallback-video path: it restores normal time, then starts survival.
    /// </summary>
    private void InvokeImageGood()
    {
        Time.timeScale = 1f;
        SlotManagerScript.MainMenuScript.NewStartSurvival();
    }

    /// <summary>
    /// Polls only for a plain video. Both timeout and success end in MoveCamAndShowResultGame,
    /// success after InvokeVideoGood's short delay.
    /// </summary>
    public void WaitShowingAdsVideo()
    {
        if (_timerWaitAds >= TIME_WAIT_ADS && !IsVideoShowed)
        {
            Time.timeScale = 1;
            _timerWaitAds = 0;
            CancelInvoke("WaitShowingAdsVideo");
            SlotManagerScript.MainMenuScript.WaiterAdsAnimator.SetBool("isShow", false);
            IsVideoShowed = false;
            IsVideoFinished = false;
            IsVideoFailed = true;
            SlotManagerScript.App42Script.SendError("Timeout video ads");
            IsShowVideoBeforeResultGamePanel = false;
            SlotManagerScript.MainMenuScript.MoveCamAndShowResultGame();
            return;
        }
        if (Appodeal.isLoaded(Appodeal.VIDEO))
        {
            bool result = Appodeal.show(Appodeal.VIDEO);
            if (result)
            {
                CancelInvoke("WaitShowingAdsVideo");
                SlotManagerScript.MainMenuScript.WaiterAdsAnimator.SetBool("isShow", false);
                SlotManagerScript.PlayerManagerScript.AdsVideoShowed++;
                SlotManagerScript.UserDataManagerScript.AdsVideoShowed++;
                IsVideoShowed = true;
                _timerWaitAds = 0;
                IsShowVideoBeforeResultGamePanel = false;
                // 0.1 scaled seconds at time scale 1/4 gives about 0.4 real seconds before the
                // result screen.
                Invoke("InvokeVideoGood", 0.1f);
                return;
            }
        }
        _timerWaitAds++;
    }

    private void InvokeVideoGood()
    {
        Time.timeScale = 1f;
        SlotManagerScript.MainMenuScript.MoveCamAndShowResultGame();
    }

    /// <summary>
    /// On timeout this clears both bonus flags and grants nothing, and unlike the other pollers it
    /// makes no follow-up menu call.
    /// </summary>
    public void WaitShowingAdsVideoRew()
    {
        if (_timerWaitAds >= TIME_WAIT_ADS && !IsVideoShowed)
        {
            Time.timeScale = 1;
            _timerWaitAds = 0;
            CancelInvoke("WaitShowingAdsVideoRew");
            SlotManagerScript.MainMenuScript.WaiterAdsAnimator.SetBool("isShow", false);
            IsVideoShowed = false;
            IsVideoFinished = false;
            IsVideoFailed = true;
            IsShowVideoForBonus = false;
            IsShowVideoForBonusX2 = false;
            SlotManagerScript.App42Script.SendError("Timeout video rew ads");
            return;
        }
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            bool result = Appodeal.show(Appodeal.REWARDED_VIDEO);
            if (result)
            {
                CancelInvoke("WaitShowingAdsVideoRew");
                SlotManagerScript.MainMenuScript.WaiterAdsAnimator.SetBool("isShow", false);
                SlotManagerScript.PlayerManagerScript.AdsVideoShowed++;
                SlotManagerScript.UserDataManagerScript.AdsVideoShowed++;
                IsVideoShowed = true;
                _timerWaitAds = 0;
                // The reward fires 0.5 scaled seconds after show succeeds, about 2 real seconds at
                // scale 1/4. It does not check IsVideoFinished or wait for
                // onRewardedVideoFinished.
                Invoke("InvokeVideoRewGood", 0.5f);
                return;
            }
        }
        _timerWaitAds++;
    }

    /// <summary>
    /// IsShowVideoForBonus is tested first. If both flags are set, this call grants only the random
    /// bonus and leaves IsShowVideoForBonusX2 set.
    /// </summary>
    private void InvokeVideoRewGood()
    {
        Time.timeScale = 1f;
        if (IsShowVideoForBonus)
        {
            SlotManagerScript.GetRandomItemBonus(false, false);
            SlotManagerScript.MainMenuScript.NewTimerRandomBonusItem();
            IsShowVideoForBonus = false;
            return;
        }
        if (IsShowVideoForBonusX2)
        {
            DoBonusAfterAds();
            IsShowVideoForBonusX2 = false;
            return;
        }
    }

    /// <summary>
    /// Across all three listeners, load, failure, show and close events are only logged or ignored;
    /// only clicks and finishes change state.
    /// </summary>
    public void onInterstitialLoaded()
    {
        print("Interstitial loaded");
    }

    public void onInterstitialFailedToLoad()
    {
    }

    public void onInterstitialShown()
    {
    }

    public void onInterstitialClosed()
    {
    }

    /// <summary>
    /// Counted on both managers. IsImageClicked is reset at the start of each image wait.
    /// </summary>
    public void onInterstitialClicked()
    {
        IsImageClicked = true;
        SlotManagerScript.PlayerManagerScript.AdsImageClicked++;
        SlotManagerScript.UserDataManagerScript.AdsImageClicked++;
    }

    public void onVideoLoaded()
    {
        print("Video loaded");
    }

    public void onVideoFailedToLoad()
    {
    }

    public void onVideoShown()
    {
    }

    public void onVideoClosed()
    {
    }

    /// <summary>
    /// IsVideoFinished is cleared at the start of each video wait; none of the pollers read it.
    /// </summary>
    public void onVideoFinished()
    {
        SlotManagerScript.PlayerManagerScript.AdsVideoFinished++;
        SlotManagerScript.UserDataManagerScript.AdsVideoFinished++;
        IsVideoFinished = true;
    }

    public void onRewardedVideoLoaded()
    {
        print("Rewarded Video loaded");
    }

    public void onRewardedVideoFailedToLoad()
    {
        print("Rewarded Video failed");
    }

    public void onRewardedVideoShown()
    {
    }

    public void onRewardedVideoClosed()
    {
        print("Rewarded Video closed");
    }

    /// <summary>
    /// amount and name are only logged; the in-game reward comes from InvokeVideoRewGood.
    /// </summary>
    public void onRewardedVideoFinished(int amount, string name)
    {
        print("Rewarded Video finished: Reward: " + amount + name);
        SlotManagerScript.PlayerManagerScript.AdsVideoFinished++;
        SlotManagerScript.UserDataManagerScript.AdsVideoFinished++;
        IsVideoFinished = true;
    }

    /// <summary>
    /// Adds RandomItemBonusCurrentCount once more to gold, cheeses or an item slot, chosen by
    /// RandomItemBonusCurrentId. The count is updated to the new total, then user data is synced
    /// and the x2 button is hidden.
    /// </summary>
    private void DoBonusAfterAds()
    {
        if (SlotManagerScript.RandomItemBonusCurrentId == -1)
        {
            SlotManagerScript.SoundsPlayScript.Audiocoins.Play();

            // simple add gold
            SlotManagerScript.UserDataManagerScript.AddToTotalScores(0, SlotManagerScript.RandomItemBonusCurrentCount);
            // The gold is added first, then the count doubles: a count of 50 adds 50 gold and
            // leaves the count at 100.
            SlotManagerScript.RandomItemBonusCurrentCount += SlotManagerScript.RandomItemBonusCurrentCount;
        }
        else if (SlotManagerScript.RandomItemBonusCurrentId == 29)
        {
            // cheeses
            SlotManagerScript.UserDataManagerScript.Cheeses += SlotManagerScript.RandomItemBonusCurrentCount;
            // Id 29 adds to both Cheeses and GetCheeses, then the count doubles the same way as
            // gold.
            SlotManagerScript.UserDataManagerScript.GetCheeses += SlotManagerScript.RandomItemBonusCurrentCount;
            SlotManagerScript.RandomItemBonusCurrentCount += SlotManagerScript.RandomItemBonusCurrentCount;
        }
        else
        {
            // item
            SlotManagerScript.RandomItemBonusDragDropForAdd.ItemInSlotId = SlotManagerScript.RandomItemBonusCurrentId;
            SlotManagerScript.RandomItemBonusDragDropForAdd.ItemInSlotCount += SlotManagerScript.RandomItemBonusCurrentCount;
            // The slot takes the id and adds the count, then the count mirrors the slot total: a
            // slot holding 3 plus a count of 3 leaves both at 6.
            SlotManagerScript.RandomItemBonusCurrentCount = SlotManagerScript.RandomItemBonusDragDropForAdd.ItemInSlotCount;
        }
        // Runs after every branch: items are copied into user data, net worth is recalculated,
        // then the data is sent.
        SlotManagerScript.UpdateItemsInUserData();
        SlotManagerScript.UserDataManagerScript.RecalculateNetworth();
        SlotManagerScript.App42Script.SendUpdateUserData();
        SlotManagerScript.MainMenuScript.MessageShowBonusItemButtonX2Obj.SetActive(false);
    }
}
