/*
 * Drives one garage or shop button. A Buy button shows a car's price or owned state and buys the
 * car from the encrypted coin balance, or opens the free-coins window when coins are short. It
 * also records the selected car, while Cheat and Reset buttons change the coin store. After each
 * coin change it asks the NGUIMenuMe coin label to redraw, so that tagged label must exist when
 * Awake runs.
 */
using UnityEngine;

public class NGUIBuy : MonoBehaviour
{
    public UILabel PercentLabel;
    public UILabel PriceLabel;
    public UILabel BuyLabel;

    public int Price;
    public int CarNumber;

    public TweenScale WindowScale;

    public ButtonTypes ButtonType;

    NGUIMenuMe GesamtCoins;

    void Awake()
    {
        GesamtCoins = GameObject.FindGameObjectWithTag("GesamtCoins").GetComponent<NGUIMenuMe>();
        if (ButtonType == ButtonTypes.Buy)
        {
            WindowScale = GameObject.Find("FreeCoins").GetComponent<TweenScale>();
            // The stored value is divided by 15, rounded to two decimals, then scaled by 100: a
            // stored 6 gives 0.4, shown as "40%".
            PercentLabel.text = (System.Math.Round(CryptoPlayerPrefs.GetInt("Percent" + CarNumber.ToString()) / 15f, 2) * 100).ToString() + "%";
            Refresh();
        }
    }

    public void Refresh()
    {
        // Car 0 counts as owned without any stored flag, so it always shows Bought and Select.
        if (!PlayerPrefsX.GetBool(CarNumber.ToString()) && CarNumber != 0)
        {
            PriceLabel.text = Price.ToString() + " $";
        }
        else
        {
            PriceLabel.text = "Bought";
            BuyLabel.text = "Select";
        }
    }

    void OnPress(bool pressed)
    {
        if (!pressed)
        {
            if (ButtonType == ButtonTypes.Buy)
            {
                if (!PlayerPrefsX.GetBool(CarNumber.ToString()))
                {
                    Buy();
                }
                else
                {
                    Select();
                }
            }
            if (ButtonType == ButtonTypes.CheatLevels)
            {
            }
            if (ButtonType == ButtonTypes.Cheat)
            {
                // Adds 2000 to the stored balance and then redraws the shared coin label.
                CryptoPlayerPrefs.SetInt("UsableCoins", CryptoPlayerPrefs.GetInt("UsableCoins") + 2000);
                GesamtCoins.RefreshCoins();
            }
            if (ButtonType == ButtonTypes.Reset)
            {
                NGUIControlls.Reset();
                GesamtCoins.RefreshCoins();
            }
        }
    }

    public void Select()
    {
        print("Selceted Car: " + CarNumber);
        PlayerPrefs.SetInt("SelectedCar", CarNumber);
    }

    public void Buy()
    {
        // Ownership is written before the coins are deducted. With too few coins nothing is stored
        // and the free-coins window scales in instead.
        if (CryptoPlayerPrefs.GetInt("UsableCoins") >= Price)
        {
            PlayerPrefsX.SetBool(CarNumber.ToString(), true);
            CryptoPlayerPrefs.SetInt("UsableCoins", CryptoPlayerPrefs.GetInt("UsableCoins") - Price);
        }
        else
        {
            WindowScale.Play(true);
        }
        // Re-reads ownership, so a car becomes selected only after a successful purchase, or when
        // it is car 0.
        if (PlayerPrefsX.GetBool(CarNumber.ToString()) || CarNumber == 0)
        {
            print("Selceted Car: " + CarNumber);
            PlayerPrefs.SetInt("SelectedCar", CarNumber);
        }
        Refresh();
        GesamtCoins.RefreshCoins();
    }

    public enum ButtonTypes { Buy, Cheat, Reset, CheatLevels, };
}
