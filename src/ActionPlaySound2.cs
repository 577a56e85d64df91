using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the clip named Sound on Channel ("Default" or "TellerSpeech").
/// </summary>
public class ActionPlaySound2 : ActionBase
{
	public string Sound;
	public string Channel = "Default";
	
	private static readonly Dictionary<string, AudioSource> m_channels = new Dictionary<string, AudioSource>();
	
	protected override void DoActionImpl(GameObject sender)
	{
		Play(Sound, Channel);
	}
	
	/// <summary>
	/// A channel plays one clip at a time: a new one stops the one playing.
	/// </summary>
	public static AudioSource Play(string sound, string channel)
	{
		AudioSource source;
		if(!m_channels.TryGetValue(channel, out source) || source == null)
			m_channels[channel] = source = new GameObject(channel).AddComponent<AudioSource>();
		source.clip = (AudioClip)Resources.Load(sound, typeof(AudioClip));
		source.Play();
		return source;
	}
}
