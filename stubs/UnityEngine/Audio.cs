// Stand-in for the Unity engine: audio clips and sources. No sound is played; a source keeps
// the clip, volume and loop setting that the game's Sound and ControllerMusic give it.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        float vol = 1f;
        public AudioClip clip { get; set; }
        public float volume { get { return vol; } set { vol = value < 0 ? 0 : value > 1 ? 1 : value; } }
        public bool loop { get; set; }
        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}
