// Stand-in for Unity 4's audio: AudioClip (length settable, default 1 s), AudioSource and
// AudioListener. No sound is made; Play/PlayOneShot log "sound CLIP on OBJ" and Pause logs
// "pause OBJ" to Driver.Events. isPlaying lasts the clip's length (for ever when looping).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		double startTime;
		bool playing;
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;

		bool CanPlay { get { return enabled && gameObject.activeInHierarchy; } }

		public void Play()
		{
			if (!CanPlay) return;
			playing = true;
			startTime = Time.realtimeD;
			Driver.Log("sound " + (clip != null ? clip.name : "null") + " on " + name);
		}
		public void Play(ulong delay) { Play(); }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (!CanPlay) return;
			Driver.Log("sound " + (clip != null ? clip.name : "null") + " on " + name);
		}
		public void Pause()
		{
			playing = false;
			Driver.Log("pause " + name);
		}
		public void Stop() { playing = false; }
		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.realtimeD - startTime < clip.length); }
		}

		internal override void EngineAwake() { if (playOnAwake && clip != null) Play(); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}
}
