/// <summary>
/// Active only once game settings are ready, and rechecks that when the settings-ready event
/// arrives. When the network becomes available before settings exist, it forces a settings refresh.
/// </summary>
public class ButtonDoRate : ActiveInactiveButton
{
    protected override bool IsActive {
        get {
            return Singleton<GameInfo>.Instance.GameSettingsIsReady;
        }
    }

    [GEvents.EventHandler]
    private void HandleGameSettingsReady(GameInfo.GameSettingsReady ev)
    {
        CheckEnabled();
    }

    protected override void NetworkMakesAvailable()
    {
        if (!Singleton<GameInfo>.Instance.GameSettingsIsReady) {
            Singleton<GameInfo>.Instance.ForceRefreshSettings();
        }
    }
}
