/*
 * Plays its assigned clip once through AudioUtil on start.
 */
using UnityEngine;


public class EffectAudio : MonoBehaviour
{
    public AudioClip audioClip;

    void Start()
    {
        AudioUtil.PlayAudio(audioClip);

    }

}
