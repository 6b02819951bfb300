// Stand-in for Unity's audio types (Unity is not on this machine): plain state, no sound is played.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		bool _playing;
		float _startTime;
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, dopplerLevel = 1f, spread, minDistance = 1f, maxDistance = 500f;
		public int priority = 128;
		public bool loop, playOnAwake = true;
		// A clip plays until stopped or, when not looping, until its length has passed.
		public bool isPlaying => _playing && clip != null && (loop || (Time.time - _startTime) * System.Math.Abs(pitch) < clip.length);
		public void Play() { _playing = true; _startTime = Time.time; }
		public void Stop() => _playing = false;
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}
}
