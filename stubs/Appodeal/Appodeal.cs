// Plain stand-in for the Appodeal ads SDK. No ad is drawn and no network is used: an initialized
// ad type counts as loaded, and show() calls the registered listener's shown, finished and closed
// callbacks at once.
namespace AppodealAds.Unity.Common
{
    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded();
        void onInterstitialFailedToLoad();
        void onInterstitialShown();
        void onInterstitialClosed();
        void onInterstitialClicked();
    }

    public interface IVideoAdListener
    {
        void onVideoLoaded();
        void onVideoFailedToLoad();
        void onVideoShown();
        void onVideoClosed();
        void onVideoFinished();
    }

    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();
        void onRewardedVideoFailedToLoad();
        void onRewardedVideoShown();
        void onRewardedVideoClosed();
        void onRewardedVideoFinished(int amount, string name);
    }
}

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int VIDEO = 2;
        public const int REWARDED_VIDEO = 4;

        private static int _initializedTypes;
        private static IInterstitialAdListener _interstitialListener;
        private static IVideoAdListener _videoListener;
        private static IRewardedVideoAdListener _rewardedListener;

        public static void initialize(string appKey, int adTypes)
        {
            _initializedTypes = adTypes;
        }

        public static void setLogging(bool logging)
        {
        }

        public static void cache(int adTypes)
        {
        }

        public static bool isLoaded(int adTypes)
        {
            // An ad type counts as loaded as soon as it was passed to initialize, with no fetching
            // or caching, whereas Appodeal reports an ad as loaded only after it has been
            // downloaded.
            return (_initializedTypes & adTypes) == adTypes;
        }

        public static void setInterstitialCallbacks(IInterstitialAdListener listener)
        {
            _interstitialListener = listener;
        }

        public static void setVideoCallbacks(IVideoAdListener listener)
        {
            _videoListener = listener;
        }

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            _rewardedListener = listener;
        }

        public static bool show(int adTypes)
        {
            if (!isLoaded(adTypes)) return false;
            if ((adTypes & INTERSTITIAL) != 0 && _interstitialListener != null)
            {
                _interstitialListener.onInterstitialShown();
                _interstitialListener.onInterstitialClosed();
            }
            if ((adTypes & VIDEO) != 0 && _videoListener != null)
            {
                _videoListener.onVideoShown();
                _videoListener.onVideoFinished();
                _videoListener.onVideoClosed();
            }
            if ((adTypes & REWARDED_VIDEO) != 0 && _rewardedListener != null)
            {
                _rewardedListener.onRewardedVideoShown();
                // The reward is always 1 named "bonus", where the SDK passes the amount and name
                // set up for the app.
                _rewardedListener.onRewardedVideoFinished(1, "bonus");
                _rewardedListener.onRewardedVideoClosed();
            }
            return true;
        }
    }
}
