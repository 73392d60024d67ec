/*
 * Static shortcuts that forward playback and volume changes to the AudioPlayer found on this
 * GameObject in Start; calls made before Start leave music null.
 */
using UnityEngine;

public class AudioUtil : MonoBehaviour
{
    static AudioPlayer music;
    void Start()
    {
        music = this.GetComponent("AudioPlayer") as AudioPlayer;
       

    }

    void Update()
    {

    }

    public static void PlayAudio(string audioName)
    {
        music.PlayAudio(audioName);
    }

    public static void PlayAudio(AudioClip audioClip)
    {
        music.PlayAudio(audioClip);
    }

    public static void PlaySound(string audioName)
    {
        music.PlaySound(audioName);
    }

    public static void PlayVoiceAudio(string audioName)
    {
        music.PlayVoiceAudio(audioName);
    }

    public static void setVoice(float voice)
    {
        music.voiceVolume = voice;
        
    }

    public static void setSound(float sound)
    {
        music.soundVolume = sound;
        // Only the looping track's source is updated now; effect and voice volumes take effect on
        // clips started later.
        music.UpdataSoundVolume();
    }

    public static void setAudio(float audio)
    {
        music.audioVolume = audio;
        
    }
}
