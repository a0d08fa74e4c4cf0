// Stand-in for the NGUI tweens and LeanTween: tweens move the transform between from and to over duration while enabled; LeanTween places at once.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float factor;
    float direction = 1f;

    public void PlayForward()
    {
        direction = 1f;
        enabled = true;
    }

    public void PlayReverse()
    {
        direction = -1f;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        factor = direction < 0 ? 1f : 0f;
        OnUpdate(factor);
    }

    // Plays once: stops itself at the end.
    void Update()
    {
        factor = Mathf.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
        OnUpdate(factor);
        if ((direction > 0 && factor >= 1f) || (direction < 0 && factor <= 0f))
            enabled = false;
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor) { transform.localEulerAngles = Vector3.Lerp(from, to, factor); }
}

public static class LeanTween
{
    public static void move(RectTransform rect, Vector3 to, float time) { rect.localPosition = to; }

    public static void scale(RectTransform rect, Vector3 to, float time) { rect.localScale = to; }
}
