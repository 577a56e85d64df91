// Stand-in for the SmoothMoves animation plug-in (not the plug-in): a bone animation plays
// nothing; the host fires its user trigger with FireUserTrigger.
using UnityEngine;

namespace SmoothMoves
{
	public delegate void UserTriggerDelegate(UserTriggerEvent triggerEvent);

	public class UserTriggerEvent
	{
	}

	public class BoneAnimation : MonoBehaviour
	{
		UserTriggerDelegate m_triggers;

		public void RegisterUserTriggerDelegate(UserTriggerDelegate callback)
		{
			m_triggers += callback;
		}

		public void FireUserTrigger()
		{
			if (m_triggers != null)
				m_triggers(new UserTriggerEvent());
		}
	}
}
