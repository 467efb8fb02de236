/*
 * Rewrites the coin and highscore labels from PlayerPrefs every frame, so values saved by other
 * scripts, such as ad rewards, appear without reloading.
 */
using UnityEngine;
using UnityEngine.UI;

public class Info : MonoBehaviour {

    public Text CoinText;
    public Text HighscoreText;
    public float TextToResultionRatio;

    void Start ()
    {
        CoinText.text = "Coins:" + PlayerPrefs.GetInt("Coins");
        HighscoreText.text = "Highscore:" + PlayerPrefs.GetInt("Highscore");
    }
	
	void Update ()
    {
        CoinText.text = "Coins:" + PlayerPrefs.GetInt("Coins");
        HighscoreText.text = "Highscore:" + PlayerPrefs.GetInt("Highscore");
    }
}
