/*
 * Stub of Appodeal's rewarded video callback interface.
 */
namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();

        void onRewardedVideoFailedToLoad();

        void onRewardedVideoShown();

        void onRewardedVideoFinished(int amount, string name);

        void onRewardedVideoClosed(bool finished);
    }
}
