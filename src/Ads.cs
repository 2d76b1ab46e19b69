/*
 * Shows the "rewardedVideo" ad through Unity Ads. Only a fully watched ad has any effect: it keeps
 * the current score for the next scene load, makes the plane wait for play again, and fires onAds.
 * Skipped and failed ads do nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class Ads : MonoBehaviour {
    public UnityEvent onAds;

    public void ShowRewardedAd()
    {
        // If no ad is ready the call does nothing, and the callback never runs.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                
                Score.presente = true;
                Aviao.iniciou = false;
                onAds.Invoke();
                break;
            case ShowResult.Skipped:
                
                break;
            case ShowResult.Failed:
                
                break;
        }
    }
}
