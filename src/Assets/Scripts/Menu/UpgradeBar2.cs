/*
 * Shows and sells a six-step upgrade track in a menu, keeping the bought level in PlayerPrefs
 * under the key in UpgradeSave and paying from the shared "Coins" entry. Awake reads the saved
 * level, tints each bought step's RawImage and fills both labels for the next purchase.
 * UpgradeKlick1, wired to a button, buys one step if the coins suffice, saves the new level and
 * balance, and then refreshes the labels. Awake must run before any click, because it fills the
 * image and text fields that the click uses.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System;

public class UpgradeBar2 : MonoBehaviour {

	public Text CostText;
	public GameObject Step1;
	public GameObject Step2;
	public GameObject Step3;
	public GameObject Step4;
	public GameObject Step5;
	public GameObject Step6;
	RawImage RawImage1;
	RawImage RawImage2;
	RawImage RawImage3;
	RawImage RawImage4;
	RawImage RawImage5;
	RawImage RawImage6;
	/// <summary>
	/// StepNCost is the price of moving from level N-1 to level N, so Step1Cost buys the first
	/// step.
	/// </summary>
	public int Step1Cost;
	public int Step2Cost;
	public int Step3Cost;
	public int Step4Cost;
	public int Step5Cost;
	public int Step6Cost;
	/// <summary>
	/// Copy of the balance, read again from PlayerPrefs on every click so that spending elsewhere
	/// is seen.
	/// </summary>
	int Coins;
	/// <summary>
	/// When set, each Awake puts the balance at 1000000 and resets this bar's level to 0.
	/// </summary>
	public bool CheatTest;
	/// <summary>
	/// Count of steps bought; the code handles 0 to 6.
	/// </summary>
	int ActiveStep1;
	/// <summary>
	/// PlayerPrefs key for this bar's level; giving other bars their own keys keeps their levels
	/// apart while they share "Coins".
	/// </summary>
	public string UpgradeSave;
	public GameObject UpgradeTextObject;
	Text UpgradeText;

	void Awake () {
		UpgradeText = UpgradeTextObject.GetComponent<Text>();
		if (CheatTest) {
			PlayerPrefs.SetInt ("Coins", 1000000);
			PlayerPrefs.SetInt(UpgradeSave, 0);
		}
		// PlayerPrefs.GetInt returns 0 for a missing key, so a new save starts with no step
		// bought.
		ActiveStep1 = PlayerPrefs.GetInt(UpgradeSave);
		RawImage1 = Step1.GetComponent<RawImage>();
		RawImage2 = Step2.GetComponent<RawImage>();
		RawImage3 = Step3.GetComponent<RawImage>();
		RawImage4 = Step4.GetComponent<RawImage>();
		RawImage5 = Step5.GetComponent<RawImage>();
		RawImage6 = Step6.GetComponent<RawImage>();
		// Every test that passes overwrites the labels set by the one before, so the highest
		// threshold wins. For a saved level of 3, steps 1 to 3 are tinted and CostText shows
		// Step4Cost.
		if (ActiveStep1 > -1) {
			UpgradeText.text = "Upgrade for 90% floordistance!";
			CostText.text = System.Convert.ToString(Step1Cost);
		}

		if (ActiveStep1 > 0) {
			UpgradeText.text = "Upgrade for 80% floordistance!";
			RawImage1.color = new Color32 (218, 210, 216, 255);
			CostText.text = System.Convert.ToString(Step2Cost);
		}

		if (ActiveStep1 > 1) {
			UpgradeText.text = "Upgrade for 70% floordistance!";
			RawImage2.color = new Color32 (218, 210, 216, 255);
			CostText.text = System.Convert.ToString(Step3Cost);
		}

		if (ActiveStep1 > 2) {
			UpgradeText.text = "Upgrade for 60% floordistance!";
			RawImage3.color = new Color32 (218, 210, 216, 255);
			CostText.text = System.Convert.ToString(Step4Cost);
		}

		if (ActiveStep1 > 3) {
			UpgradeText.text = "Upgrade for 50% floordistance!";
			RawImage4.color = new Color32 (218, 210, 216, 255);
			CostText.text = System.Convert.ToString(Step5Cost);
		}

		if (ActiveStep1 > 4) {
			UpgradeText.text = "Upgrade for 30% floordistance!";
			RawImage5.color = new Color32 (218, 210, 216, 255);
			CostText.text = System.Convert.ToString(Step6Cost);
		}

		if (ActiveStep1 > 5) {
			UpgradeText.text = "Fully upgraded!";
			RawImage6.color = new Color32 (218, 210, 216, 255);
			CostText.text = "X";
		}
        
    }

   


    public void UpgradeKlick1(){
		Coins = PlayerPrefs.GetInt("Coins");
		// Only the case for the current level runs, so one click buys at most one step. A level
		// outside 0 to 6 matches no case, and nothing is bought.
		switch (ActiveStep1) {

		// Level 6 is the top, so nothing more can be bought.
		case 6:
			break;
		case 5:
			// The balance may equal the price exactly and leave 0. Example: 500 coins with
			// Step6Cost 400 gives level 6 and a balance of 100.
			if (Coins >= Step6Cost) {
				ActiveStep1++;
				PlayerPrefs.SetInt(UpgradeSave, ActiveStep1);
				Coins = Coins - Step6Cost;
				PlayerPrefs.SetInt("Coins", Coins);
				RawImage6.color = new Color32 (218, 210, 216, 255);
				UpgradeText.text = "Fully upgraded!";

			}
			break;
			
		case 4:
			if (Coins >= Step5Cost) {
				ActiveStep1++;
				PlayerPrefs.SetInt(UpgradeSave, ActiveStep1);
				Coins = Coins - Step5Cost;
				PlayerPrefs.SetInt("Coins", Coins);
				RawImage5.color = new Color32 (218, 210, 216, 255);
				UpgradeText.text = "Upgrade for 30% floordistance!";
			}
			break;
			
		case 3:
			if (Coins >= Step4Cost) {
				ActiveStep1++;
				PlayerPrefs.SetInt(UpgradeSave, ActiveStep1);
				Coins = Coins - Step4Cost;
				PlayerPrefs.SetInt("Coins", Coins);
				RawImage4.color = new Color32 (218, 210, 216, 255);
				UpgradeText.text = "Upgrade for 50% floordistance!";
			}
			break;
			
		case 2:
			if (Coins >= Step3Cost) {
				ActiveStep1++;
				PlayerPrefs.SetInt(UpgradeSave, ActiveStep1);
				Coins = Coins - Step3Cost;
				PlayerPrefs.SetInt("Coins", Coins);
				RawImage3.color = new Color32 (218, 210, 216, 255);
				UpgradeText.text = "Upgrade for 60% floordistance!";
			}
			break;
			
		case 1:
			if (Coins >= Step2Cost) {
				ActiveStep1++;
				PlayerPrefs.SetInt(UpgradeSave, ActiveStep1);
				Coins = Coins - Step2Cost;
				PlayerPrefs.SetInt("Coins", Coins);
				RawImage2.color = new Color32 (218, 210, 216, 255);
				UpgradeText.text = "Upgrade for 70% floordistance!";
			}
			break;
			
		case 0:
			if (Coins >= Step1Cost) {
				ActiveStep1++;
				PlayerPrefs.SetInt(UpgradeSave, ActiveStep1);
				Coins = Coins - Step1Cost;
				PlayerPrefs.SetInt("Coins", Coins);
				RawImage1.color = new Color32 (218, 210, 216, 255);
				UpgradeText.text = "Upgrade for 80% floordistance! ";

			}
			break;
			
		}
		


		// Works the same way as the cascade in Awake, run after the switch so CostText shows the
		// next price, or "X" at level 6.
		if (ActiveStep1 > -1) {
			CostText.text = System.Convert.ToString(Step1Cost);
		}
		
		if (ActiveStep1 > 0) {
			CostText.text = System.Convert.ToString(Step2Cost);
		}
		
		if (ActiveStep1 > 1) {
			CostText.text = System.Convert.ToString(Step3Cost);
		}
		
		if (ActiveStep1 > 2) {
			CostText.text = System.Convert.ToString(Step4Cost);
		}
		
		if (ActiveStep1 > 3) {
			CostText.text = System.Convert.ToString(Step5Cost);
		}
		
		if (ActiveStep1 > 4) {
			CostText.text = System.Convert.ToString(Step6Cost);
		}
		
		if (ActiveStep1 > 5) {
			CostText.text = "X";
		}
		// Logs the resulting level to the Unity console.
		print (ActiveStep1);

    }
}
