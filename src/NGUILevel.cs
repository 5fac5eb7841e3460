/*
 * Shows one level-select button that is unlocked per selected car. It fades in when playable and
 * fades down to 0.2 alpha when locked, and on release it loads that level's scene.
 */
using UnityEngine;

public class NGUILevel : MonoBehaviour
{
    public UILabel Label;

    public int Level;

    public TweenAlpha Tween;

    public bool CanDo;

    public int PlayerPrefsMe;

    public int SelectedCat;

    public bool On;

    public GameObject Loading;

    void Awake()
    {
        Tween = GetComponent<TweenAlpha>();
    }

    // Use this for initialization
    void Start()
    {
        Refresh();
    }

    void OnEnable()
    {
        Refresh();
    }

    public void Refresh()
    {
        Label.text = Level.ToString();

        // The unlock key joins the selected car and the level: car 2 with level 5 reads "2Level5".
        // Level 1 is always open.
        if (PlayerPrefsX.GetBool(PlayerPrefs.GetInt("SelectedCar").ToString() + "Level" + Level) || Level == 1)
        {
            GetComponent<UIButton>().enabled = true;
            CanDo = true;
            // Fades from the previous target up to 1, so each refresh starts from where the last
            // tween aimed.
            Tween.from = Tween.to;
            Tween.to = 1;
            Tween.enabled = true;
            Tween.ResetToBeginning();
            Tween.Play(true);
        }
        else
        {
            GetComponent<UIButton>().enabled = false;
            CanDo = false;
            Tween.from = 1;
            Tween.to = 0.2f;
            Tween.enabled = true;
            Tween.ResetToBeginning();
            Tween.Play(true);
        }
    }

    void OnPress(bool pressed)
    {
        if (!pressed)
        {
            if (CanDo)
            {
                Loading.SetActive(true);
                Application.LoadLevel(Level + "Level");
            }
        }

    }


}
