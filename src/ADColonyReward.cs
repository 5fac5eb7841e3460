/*
 * Grants 300 coins when a video ad finishes. Start finds the coin display by tag, then registers
 * the finish callback and configures the ad SDK. The callback adds to both stored coin counts,
 * refreshes the display and reports a scaled score.
 */
using System;
using UnityEngine;

public class ADColonyReward : MonoBehaviour
{
    public String zoneid = "YOUR_ADCOLONY_APP_ID";
    NGUIMenuMe GesamtCoins;
	
	void Start()
	{
		GesamtCoins = GameObject.FindGameObjectWithTag("GesamtCoins").GetComponent<NGUIMenuMe>();
		Initialize();
	}
	
	public void Initialize() 
	{
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.Configure("version:1.0,store:google", "YOUR_ADCOLONY_APP_ID", new string[]{"YOUR_ADCOLONY_ZONE_ID"});


	
	}
	
    public void PlayAVideo() 
    {                             
		AdColony.ShowVideoAd();
    }
    
	void OnVideoFinished(bool ad_was_shown)
	{
		Debug.Log("On Video Finished");
		if(ad_was_shown)
		{
			// Get paid
			CryptoPlayerPrefs.SetInt("TotalCoins",CryptoPlayerPrefs.GetInt("TotalCoins")+ 300);
			CryptoPlayerPrefs.SetInt("UsableCoins",CryptoPlayerPrefs.GetInt("UsableCoins")+ 300);
			GesamtCoins.RefreshCoins();	
			// The cast to long happens before the multiply, so the score is computed in 64-bit
			// arithmetic; 300 total coins reports 300,000,000.
			Social.ReportScore((long)CryptoPlayerPrefs.GetInt("TotalCoins")*1000000, "YOUR_LEADERBOARD_ID",
			                   (bool success) => { if(success) {
				}});
		}
	}
	
}
