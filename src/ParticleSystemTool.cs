using UnityEngine;

public class ParticleSystemTool
{
    /// <summary>
    /// Shows go and plays every particle system in it.
    /// </summary>
    public static void Play(GameObject go)
    {
        go.SetActive(true);
        foreach (ParticleSystem particle in go.GetComponentsInChildren<ParticleSystem>())
        {
            particle.Play();
        }
    }
}
