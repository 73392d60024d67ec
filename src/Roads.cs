using UnityEngine;

/// <summary>
/// Payload of CHANGE_MATERIAL: the track left behind (null at the start) and the track under the ball.
/// </summary>
public class Roads
{
    public GameObject m_lastRoad;
    public GameObject m_currentRoad;
}
