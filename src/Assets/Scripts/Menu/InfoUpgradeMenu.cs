using UnityEngine;
using UnityEngine.UI;

public class InfoUpgradeMenu : MonoBehaviour {

    public Text CoinText;
    public float TextToResultionRatio;

    /// <summary>
    /// Scales the label with screen height: a ratio of 0.001 on a 1080-pixel screen gives scale
    /// 1.08 on all axes.
    /// </summary>
    void Start ()
    {
        CoinText.text = "Coins:" + PlayerPrefs.GetInt("Coins");
        CoinText.rectTransform.localScale = new Vector3(Screen.height * TextToResultionRatio, Screen.height * TextToResultionRatio, Screen.height * TextToResultionRatio);
    }
	
	/// <summary>
	/// The label is redrawn each frame so purchases show at once.
	/// </summary>
	void Update ()
    {
        CoinText.text = "Coins:" + PlayerPrefs.GetInt("Coins");
    }
}
