/*
 * Popup that runs one of two stored callbacks and then destroys itself. Exit runs the first at
 * once; both video buttons show a loading message, request a rewarded video, and run the second
 * only when the ad reports a successful watch.
 */
using UnityEngine;

public class TooHardPopup : MonoBehaviour
{
    Callback callbackWatchVideo;
    Callback callbackRestart;

    /// <summary>
    /// Set before any button is used; either callback may be null and is then skipped.
    /// </summary>
    public void SetCallback(Callback _callbackWatchVideo, Callback _callbackRestart)
    {
        callbackWatchVideo = _callbackWatchVideo;
        callbackRestart = _callbackRestart;
    }

    public void ButtonExit()
    {
        callbackWatchVideo?.Invoke();
        Destroy(this.gameObject);
    }

    public void ButtonRestart()
    {
        var videoManager = AdsManager.Instance;

        AdsManager.Instance.dialogRequest.text = "Loading...";
        AdsManager.Instance.buttonRequest.SetActive(false);
        AdsManager.Instance.dialogRequest.gameObject.SetActive(true);

        videoManager.showVideoReward(typeads => { if (typeads == AdsManager.TYPEADS.WATCH_SUCC) SuccessVideo(); });
    }


    public void ButtonWatchVideo()
    {
        var videoManager = AdsManager.Instance;
        videoManager.dialogRequest.text = "Loading...";
        videoManager.buttonRequest.SetActive(false);
        videoManager.dialogRequest.gameObject.SetActive(true);

        // Subscribed only on this path, so ButtonRestart leaves no listener behind.
        AdsManager.Instance.Typeads.AddListener(this.OnAdFinished);
        AdsManager.Instance.showVideoReward(typeads => { if (typeads == AdsManager.TYPEADS.WATCH_SUCC) SuccessVideo(); });
    }

    private void SuccessVideo()
    {
        callbackRestart?.Invoke();

        Destroy(this.gameObject);
    }

    private void OnAdFinished(AdsManager.TYPEADS typeads)
    {
        // Unsubscribe thread to avoid multiple trigger on next call
        AdsManager.Instance.Typeads.RemoveListener(this.OnAdFinished);
    }
}
