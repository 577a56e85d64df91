using System.Collections;
using UnityEngine;
using GEvents;

/// <summary>
/// The scene's page: plays its opening narration on the TellerSpeech channel, then raises
/// StartTellerIsDone.
/// </summary>
public class Page : ComponentBase
{
	public string StartTeller;
	
	void Start()
	{
		StartCoroutine(TellStart());
	}
	
	IEnumerator TellStart()
	{
		AudioSource channel = ActionPlaySound2.Play(StartTeller, "TellerSpeech");
		while(channel.isPlaying)
			yield return null;
		ActionEvent<StartTellerIsDone>.Call(new StartTellerIsDone());
	}
	
	public class StartTellerIsDone : ActionEvent<StartTellerIsDone>
	{
	}
}
