// Stand-in for NGUI's UITweener: the base of UI tweens; after PlayForward it goes from its start to its end over
// `duration` seconds of scaled time (advanced in Update), then stops. It does not play until PlayForward.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;

    float m_factor;
    bool m_playing;

    // Back to the start value, not playing.
    public void ResetToBeginning()
    {
        m_factor = 0f;
        m_playing = false;
        OnUpdate(0f);
    }

    public void PlayForward() { m_playing = true; }

    protected void Update()
    {
        if (!m_playing) return;
        m_factor = duration > 0f ? System.Math.Min(m_factor + Time.deltaTime / duration, 1f) : 1f;
        OnUpdate(m_factor);
        if (m_factor >= 1f) m_playing = false;
    }

    // Writes the value at fraction 0..1.
    protected abstract void OnUpdate(float factor);
}
