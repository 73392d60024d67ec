// Stand-in for NGUI's TweenAlpha: tweens an alpha value from `from` to `to` (kept in `value`; nothing is drawn).
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    public float value = 1f;

    protected override void OnUpdate(float factor) { value = from + (to - from) * factor; }
}
