using System;
using System.IO;
using UnityEngine;
using GEvents;

/// <summary>
/// The game's settings, asked for from SettingsUrl when first used.
/// </summary>
public class GameInfo : Singleton<GameInfo>
{
	public string SettingsUrl = "file://" + Path.Combine(AppContext.BaseDirectory, "GameSettings.txt");
	public bool GameSettingsIsReady { get; private set; }
	
	public GameInfo()
	{
		ForceRefreshSettings();
	}
	
	/// <summary>
	/// Asks for the settings; when they arrive GameSettingsReady is raised.
	/// </summary>
	public void ForceRefreshSettings()
	{
		WWW www = new WWW(SettingsUrl);
		if(www.error != null)
		{
			Debug.Log("Game settings not loaded: " + www.error);
			return;
		}
		GameSettingsIsReady = true;
		ActionEvent<GameSettingsReady>.Call(new GameSettingsReady());
	}
	
	public class GameSettingsReady : ActionEvent<GameSettingsReady>
	{
	}
}
