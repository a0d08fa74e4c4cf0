// Stand-in for Unity's audio: no sound device; playing a clip prints its name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("[music] " + (clip == null ? "none" : clip.name));
        }

        public void Stop() { isPlaying = false; }

        /// <summary>
        /// Only logs the clip's name; Unity plays it at the given volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volume = 1f)
        {
            Debug.Log("[sound] " + (clip == null ? "none" : clip.name));
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }
}
