// Stand-in for the NGUI widgets that the scripts use (not NGUI's code). Nothing is drawn: a
// label holds its text, a slider its value, and a tween that is played or enabled runs to its
// end on the next frame, prints "~Name", becomes disabled and calls its onFinished list.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UIPanel : MonoBehaviour
{
    public float alpha = 1;
}

public class UIToggle : MonoBehaviour { }

public class UIButton : Behaviour
{
    public List<Action> onClick = new List<Action>();
}

public class UISlider : MonoBehaviour
{
    public List<Action> onChange = new List<Action>();
    float current;

    public float value
    {
        get { return current; }
        set
        {
            if (value == current) return;
            current = value;
            foreach (Action a in onChange.ToArray()) a();
        }
    }
}

public class UITweener : MonoBehaviour
{
    public enum Method { BounceIn }
    public Method method;
    public float duration = 1;
    public List<Action> onFinished = new List<Action>();

    public void AddOnFinished(Action del)
    {
        onFinished.Add(del);
    }

    public void ResetToBeginning()
    {
        Sample(false);
    }

    public void Play(bool forward)
    {
        enabled = true;
    }

    protected virtual void Sample(bool atEnd) { }

    protected void Update()
    {
        Sample(true);
        enabled = false;
        Debug.Log("~" + gameObject.name);
        foreach (Action a in onFinished.ToArray()) a();
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Sample(bool atEnd)
    {
        transform.localPosition = atEnd ? to : from;
    }
}

public class TweenScale : UITweener { }

public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;
}
