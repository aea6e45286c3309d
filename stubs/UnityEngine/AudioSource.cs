// Stand-in for UnityEngine (Unity engine): AudioSource. Silent: it keeps its clip, volume, loop flag, mixer channel and playing state.
using UnityEngine.Audio;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		public float volume { get; set; } = 1f;

		public bool loop { get; set; }

		public AudioMixerGroup outputAudioMixerGroup { get; set; }

		// Playing from Play until Stop.
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
