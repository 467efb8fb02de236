/*
 * Plays the rewarded video ad when it is ready and reacts to its result: finishing adds 10 saved
 * coins, and skipping enlarges the skip text to 52.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class FreeCoins : MonoBehaviour {

    private TextMesh SkipText;
    private TextMesh LoadFail;
    public GameObject TextSkip;
    public GameObject TextLoadFail;

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            // With no ad ready, the failure text's font size is set to 47.
            LoadFail = TextLoadFail.GetComponent<TextMesh>();
            LoadFail.fontSize = 47;
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        SkipText = TextSkip.GetComponent<TextMesh>();

        // A Failed result leaves coins and texts unchanged.
        switch (result)
        {
            case ShowResult.Finished:
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 10);
                break;
            case ShowResult.Skipped:
                SkipText = TextSkip.GetComponent<TextMesh>();
                SkipText.fontSize = 52;
                break;
            case ShowResult.Failed:
                break;
        }
    }
}
