/*
 * Plays audio through one persistent object holding Unity AudioSource components. A single source
 * loops the background track, while each effect or voice clip gets its own added source, which a
 * coroutine destroys after the clip's length. The three volumes are loaded from PlayerPrefs in
 * Awake, and on first run the field defaults are written there.
 */
using UnityEngine;
using System.Collections;

public class AudioPlayer : MonoBehaviour
{
    private GameObject audioObj;
    private AudioSource Sound;
    public float audioVolume = 1f;//SetVolume
    public float soundVolume = 1f;
    public float voiceVolume = 1f;

    private static AudioPlayer m_auduiPlayer = null;

    /// <summary>
    /// Lazily creates the shared instance on a new GameObject kept across scene loads; Awake runs
    /// inside AddComponent, so the looping source and volumes are set before the first return.
    /// </summary>
    public static AudioPlayer Builder()
    {
        if (m_auduiPlayer == null)
        {
            m_auduiPlayer = new GameObject("AudioPlayer").AddComponent<AudioPlayer>();
            DontDestroyOnLoad(m_auduiPlayer.gameObject);
        }
        return m_auduiPlayer;
    }
    void Awake()
    {
        // A listener is added only when the scene has none, since without one nothing is heard.
        if (FindObjectOfType<AudioListener>() == null)
        {
            gameObject.AddComponent<AudioListener>();
        }

        audioObj = this.gameObject;
        Sound = audioObj.AddComponent<AudioSource>();
        // -1 marks a missing key: first run stores the field default, later runs load the saved
        // value.
        if (PlayerPrefs.GetFloat("EffectValue", -1) == -1)
        {
            PlayerPrefs.SetFloat("EffectValue", audioVolume);
        }
        audioVolume = PlayerPrefs.GetFloat("EffectValue");

        if (PlayerPrefs.GetFloat("MusicValue", -1) == -1)
        {
            PlayerPrefs.SetFloat("MusicValue", soundVolume);
        }
        soundVolume = PlayerPrefs.GetFloat("MusicValue");


		if (PlayerPrefs.GetFloat("SpeakValue", -1) == -1)
		{
			PlayerPrefs.SetFloat("SpeakValue", voiceVolume);
		}
		voiceVolume = PlayerPrefs.GetFloat("SpeakValue");

    }
    public void PlayAudio(string audioName,float volume = 1)
    {
        PlayAudio(ResourcesManager.Load<AudioClip>(audioName), volume);
    }
    public void PlayAudio(AudioClip audioClip, float volume = 1)
    {
        AudioSource audioSource = audioObj.AddComponent<AudioSource>();
        audioSource.clip = audioClip;
        // Final volume is the stored effect volume times the argument, e.g. 0.8 * 0.5 = 0.4.
        audioSource.volume = audioVolume;
        audioSource.volume *= volume;
        audioSource.Play();

        // The clip must be non-null here, since its length sets how long the extra source lives.
        CoroutineManager.CreateCoroutine(CoroutineManagerType.AUDIO, WaitDestroyAudio(audioSource.clip.length, audioSource));
    }

    public void PlaySound(string audioName)
    {
        Sound.clip = ResourcesManager.Load<AudioClip>(audioName);
        Sound.loop = true;
        // Set only when a track starts; UpdataSoundVolume pushes later changes to the playing
        // source.
        Sound.volume = soundVolume;
        Sound.Play();
    }
    public void StopSound()
    {
        Sound.Stop();
    }

    public void UpdataSoundVolume()
    {
        if (Sound != null)
        {
            Sound.volume = soundVolume;
        }
    }

    public void PlayVoiceAudio(string audioName)
    {
        AudioSource audioSource = audioObj.AddComponent<AudioSource>();
        audioSource.clip = Resources.Load(audioName, typeof(AudioClip)) as AudioClip;
        audioSource.volume = voiceVolume;
        audioSource.Play();
        CoroutineManager.CreateCoroutine(CoroutineManagerType.AUDIO, WaitDestroyAudio(audioSource.clip.length, audioSource));
    }

    public IEnumerator WaitDestroyAudio(float time, AudioSource audioSource)
    {
        yield return new WaitForSeconds(time);
        Destroy(audioSource);
    }
}
