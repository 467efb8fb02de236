using UnityEngine;

public class Cheat : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// Sets coins to 10000 and resets the first three upgrades to level 0.
    /// </summary>
    public void Give10000()
    {
        PlayerPrefs.SetInt("Coins", 10000);
        PlayerPrefs.SetInt("Upgrade1", 0);
        PlayerPrefs.SetInt("Upgrade2", 0);
        PlayerPrefs.SetInt("Upgrade3", 0);
    }
}
