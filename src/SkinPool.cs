using UnityEngine;

/// <summary>
/// The materials that the skin colours: the road, the track under the ball and the obstacles.
/// </summary>
public class SkinPool : MonoBehaviour
{
    public Material m_baseRoad;
    public Material m_currentRoad;
    public Material m_obstacle;
}
