/*
 * Serves many in-game HUD widgets from one script, chosen by ButtonType. Gas and brake buttons set
 * flags on the Drive component of the Car-tagged object, navigation buttons load scenes and show
 * ads, and label types register themselves with Drive in Start. At the end of a level CountUp
 * animates the earned coins on a label, then calls SHowButtons on another NGUIControlls, which
 * hands UIToShow to Drive. Types that touch Drive need a Car-tagged object in the scene, and
 * Ranking, Next and TryAgain need the Google-tagged object.
 */
using UnityEngine;
using System.Collections;

public class NGUIControlls : MonoBehaviour
{
    Drive DriveScript;

    public int CoinsToGet;

    public GameObject[] UIToShow;
    public UILabel Me;

    public int CoinsToGain;

    public ButtonTypes ButtonType;

    public GoogleAdMob GoogleAdScript;

    public GooglePlayScri GooglePlayScript;

    public GameObject SuccessLabel;

    public NGUIControlls NGuiControlls;

    void Start()
    {
        if (GameObject.FindGameObjectWithTag("Google") != null)
        {
            GooglePlayScript = GameObject.FindGameObjectWithTag("Google").GetComponent<GooglePlayScri>();
            GoogleAdScript = GameObject.FindGameObjectWithTag("Google").GetComponent<GoogleAdMob>();
        }
        if (GameObject.FindGameObjectWithTag("Car") != null)
        {
            DriveScript = GameObject.FindGameObjectWithTag("Car").GetComponent<Drive>();
        }

        // Bonus scales the reward only when it is nonzero: 100 coins with Bonus 1.5 become 150.
        // Drive keeps the scaled value, which CountUp later reads.
        if (ButtonType == ButtonTypes.CoinLabel)
        {
            DriveScript.CoinLabel = GetComponent<UILabel>();
            if (DriveScript.Bonus != 0)
            {
                CoinsToGet = Mathf.RoundToInt(CoinsToGet * DriveScript.Bonus);
            }
            DriveScript.CoinsToGet = CoinsToGet;
        }


        if (ButtonType == ButtonTypes.Fade)
        {
            GetComponent<TweenAlpha>().AddOnFinished(DriveScript.EndFade);
        }
        if (ButtonType == ButtonTypes.GesamtCoinLabel)
        {
            GetComponent<UILabel>().text = CryptoPlayerPrefs.GetInt("UsableCoins").ToString();
        }

        // Hands itself to Drive and hides at once, so Drive controls when it appears.
        if (ButtonType == ButtonTypes.ParkPosThing)
        {
            DriveScript.ParkThing = gameObject;
            gameObject.SetActive(false);

        }
    }
    public void SHowButtons()
    {
        DriveScript.ShowButtons(UIToShow);
    }

    public void ShowSuccessLabel()
    {
        SuccessLabel.SetActive(true);
    }

    public void CountUp()
    {
        CoinsToGain = DriveScript.CoinsToGet;
        StartCoroutine(ScoreFade(0, CoinsToGain, 1));
    }


    IEnumerator ScoreFade(float start, float end, float length)
    {
        // i rises by deltaTime divided by length, so length 1 takes about one second. The loop can
        // stop below 1, which is why the exact end value is written afterwards.
        for (float i = 0f; i <= 1f; i += Time.deltaTime * (1 / length))
        {
            Me.text = Mathf.RoundToInt(Mathf.Lerp(start, end, i)).ToString() + " $";

            yield return new WaitForEndOfFrame();
        }

        Me.text = end.ToString() + " $";
        NGuiControlls.SHowButtons();
    }
    public void UpdateGesamtCOins()
    {
      
    }

    public static void Reset()
    {
        // Wipes both stores, then writes FirstStart back as 1.
        CryptoPlayerPrefs.DeleteAll();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("FirstStart", 1);
        print("Reseted");
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)

        {
            // Gas and brake act only while held: pressing sets the flag and releasing clears it.
            // The brake sound plays only on press.
            if (ButtonType == ButtonTypes.Gas)
            {
                DriveScript.Gas = true;
            }
            if (ButtonType == ButtonTypes.Brake)
            {
                DriveScript.Brake = true;
                DriveScript.PlayBrakeSound();
            }
        }

        else
        {                
            if (ButtonType == ButtonTypes.Home)
            {
                Application.LoadLevel("Menu");
            }
            if (ButtonType == ButtonTypes.Ranking)
            {
                GooglePlayScript.ShowRanking();
            }
            if (ButtonType == ButtonTypes.FreeCoins)
            {
            }
            if (ButtonType == ButtonTypes.Next)
            {
                GoogleAdScript.Show();
                // Scene names are a number followed by Level: "3Level" becomes 3, then 4, and
                // "4Level" is loaded.
                int Level = int.Parse(Application.loadedLevelName.Replace("Level", string.Empty));
                Level++;
                Application.LoadLevel(Level + "Level");
            }
            if (ButtonType == ButtonTypes.TryAgain)
            {
                GoogleAdScript.Show();
                Application.LoadLevel(Application.loadedLevelName);
            }

            if (ButtonType == ButtonTypes.Gas)
            {
                DriveScript.Gas = false;
            }
            if (ButtonType == ButtonTypes.Brake)
            {
                DriveScript.Brake = false;
            }
        }
    }

    public enum ButtonTypes { Gas, Brake, CoinLabel, TweenPos, Fade, FailOrWinLabel, GesamtCoinLabel, CoinsToGain, TryAgain, ParkPosThing, Home, Next, FreeCoins, Ranking, };
}
