/*
 * Serves menu buttons and the total-coins label. The label type shows the encrypted coin balance,
 * and Back swaps panels on release by enabling and disabling object lists.
 */
using UnityEngine;

public class NGUIMenuMe : MonoBehaviour
{
    public GameObject[] ToEnable;
    public GameObject[] ToDisable;

    UILabel MyLabel;

    public ButtonTypes ButtonType;
    void Awake()
    {
        if (ButtonType == ButtonTypes.GesamtCoinsLabel)
        {
            MyLabel = GetComponent<UILabel>();
            RefreshCoins();
        }
    }

    /// <summary>
    /// MyLabel is set in Awake only for the GesamtCoinsLabel type, so only that instance can be
    /// refreshed.
    /// </summary>
    public void RefreshCoins()
    {
        MyLabel.text = CryptoPlayerPrefs.GetInt("UsableCoins").ToString();
    }

    void OnPress(bool pressed)
    {
        if (!pressed)
        {
            if (ButtonType == ButtonTypes.Back)
            {
                foreach (GameObject Me in ToEnable)
                {
                    Me.SetActive(true);
                }
                foreach (GameObject Me in ToDisable)
                {
                    Me.SetActive(false);
                }
            }
        }
    }
    public enum ButtonTypes { Back, Start, Ranking, Garage, GesamtCoinsLabel, };
}
