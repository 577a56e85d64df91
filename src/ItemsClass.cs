using System.Collections.Generic;

public static class ItemsClass
{
	private static readonly Dictionary<string, int> m_uids = new Dictionary<string, int>();
	
	/// <summary>
	/// Equal names give equal uids, different names different ones.
	/// </summary>
	public static int GetItemUid(string name)
	{
		int uid;
		if(!m_uids.TryGetValue(name, out uid))
			m_uids[name] = uid = m_uids.Count + 1;
		return uid;
	}
}
