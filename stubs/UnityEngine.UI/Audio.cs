// Stand-in for UnityEngine.Audio (Unity engine): AudioMixer exposed parameters and its groups; a group's volume
// parameter (in dB) sets how much of its sources' volume is heard.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> m_params = new Dictionary<string, float>();
		readonly Dictionary<string, AudioMixerGroup> m_groups = new Dictionary<string, AudioMixerGroup>();
		readonly Dictionary<string, string> m_volumes = new Dictionary<string, string>();

		public bool SetFloat(string name, float value)
		{
			m_params[name] = value;
			return true;
		}

		// Unset parameters read as 0 dB.
		public bool GetFloat(string name, out float value)
		{
			if (m_params.TryGetValue(name, out value))
				return true;
			value = 0f;
			return false;
		}

		// One group per path, made on first ask.
		public AudioMixerGroup[] FindMatchingGroups(string subPath)
		{
			AudioMixerGroup group;
			if (!m_groups.TryGetValue(subPath, out group))
			{
				group = new AudioMixerGroup();
				group.name = subPath;
				group.audioMixer = this;
				m_groups[subPath] = group;
			}
			return new AudioMixerGroup[] { group };
		}

		// Exposes a group's volume as a parameter, as the mixer asset does (no Unity API: the host builds the asset).
		public void ExposeVolume(string subPath, string name)
		{
			m_volumes[subPath] = name;
		}

		// The share of its sources' volume a group lets through: 1 at 0 dB, none at -80 dB.
		public float Gain(AudioMixerGroup group)
		{
			string name;
			float db;
			if (!m_volumes.TryGetValue(group.name, out name) || !m_params.TryGetValue(name, out db))
				return 1f;
			return db <= -80f ? 0f : (float)System.Math.Pow(10, db / 20f);
		}
	}

	public class AudioMixerGroup : Object
	{
		public AudioMixer audioMixer { get; internal set; }
	}
}
