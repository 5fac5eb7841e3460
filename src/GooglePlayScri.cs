/*
 * Makes Google Play Games the active Social platform, signs the user in at start, and opens its
 * leaderboard in ShowRanking.
 */
using UnityEngine;
using GooglePlayGames;
public class GooglePlayScri : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
      PlayGamesPlatform.Activate();

      
  	 Social.localUser.Authenticate((bool success) => {
        });
      
    }

public void ShowRanking(){
((PlayGamesPlatform) Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");}	

}
