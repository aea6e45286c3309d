// Stand-in for UnityEngine.Audio (Unity engine): AudioMixer exposed parameters and its groups.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> m_params = new Dictionary<string, float>();
		readonly Dictionary<string, AudioMixerGroup> m_groups = new Dictionary<string, AudioMixerGroup>();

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
				m_groups[subPath] = group;
			}
			return new AudioMixerGroup[] { group };
		}
	}

	public class AudioMixerGroup : Object
	{
	}
}
