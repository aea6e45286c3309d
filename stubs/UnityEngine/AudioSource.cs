// Stand-in for UnityEngine (Unity engine): AudioSource. Silent: it keeps its clip, volume, loop flag, mixer channel and playing state,
// and logs what it plays with the volume heard through its mixer group.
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
			AudioMixerGroup group = outputAudioMixerGroup;
			float heard = group != null && group.audioMixer != null ? volume * group.audioMixer.Gain(group) : volume;
			Debug.Log("Playing " + (clip != null ? clip.name : "no clip") + " on " + name + (group != null ? " (" + group.name + ")" : "")
				+ ", volume " + System.Math.Round(heard, 3) + (loop ? ", looped" : ""));
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
