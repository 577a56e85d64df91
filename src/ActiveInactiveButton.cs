using UnityEngine;

/// <summary>
/// A button that is usable, its collider on, only while IsActive.
/// </summary>
public abstract class ActiveInactiveButton : ComponentBase
{
	private NetworkReachability m_network;
	
	protected abstract bool IsActive { get; }
	
	void Start()
	{
		m_network = Application.internetReachability;
		CheckEnabled();
	}
	
	void Update()
	{
		NetworkReachability network = Application.internetReachability;
		if(m_network == NetworkReachability.NotReachable && network != NetworkReachability.NotReachable)
			NetworkMakesAvailable();
		m_network = network;
	}
	
	protected void CheckEnabled()
	{
		collider.enabled = IsActive;
	}
	
	/// <summary>
	/// Called when the network comes back.
	/// </summary>
	protected virtual void NetworkMakesAvailable()
	{
	}
}
