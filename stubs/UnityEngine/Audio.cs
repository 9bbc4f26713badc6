// Stand-in for the Unity engine, not Unity's code: clips of a length that the host sets, played on the unscaled clock; a looping source plays until Stop.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool mute, ignoreListenerPause, ignoreListenerVolume, playOnAwake, loop;
        float end;

        public bool isPlaying => Time.unscaledTime < end;

        public void Play() => end = Time.unscaledTime + (loop ? float.PositiveInfinity : clip?.length ?? 0);

        public void PlayOneShot(AudioClip clip) => end = MathF.Max(end, Time.unscaledTime + clip.length);

        public void Stop() => end = 0;
    }
}
