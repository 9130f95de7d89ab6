// Stand-in for Unity 4's audio: AudioClip, AudioSource and
// AudioListener. No sound is made; Play/PlayOneShot log "sound CLIP on OBJ" and Pause logs
// "pause OBJ" to Driver.Events.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;

		bool CanPlay { get { return enabled && gameObject.activeInHierarchy; } }

		public void Play()
		{
			if (!CanPlay) return;
			Driver.Log("sound " + (clip != null ? clip.name : "null") + " on " + name);
		}
		public void PlayOneShot(AudioClip clip)
		{
			if (!CanPlay) return;
			Driver.Log("sound " + (clip != null ? clip.name : "null") + " on " + name);
		}
		public void Pause()
		{
			Driver.Log("pause " + name);
		}

		internal override void EngineAwake() { if (playOnAwake && clip != null) Play(); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}
