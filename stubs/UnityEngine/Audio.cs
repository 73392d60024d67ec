// Stand-in for the Unity engine's audio: AudioClip (name, length), AudioSource (Play prints the clip that plays),
// AudioListener (the global volume; 0 silences every Play).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public void Play()
        {
            if (AudioListener.volume != 0f && clip != null) System.Console.WriteLine("play: " + clip.name);
        }

        public void Stop() { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }
}
