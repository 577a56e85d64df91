// Stand-in for the NGUI plug-in (not the plug-in): the UI root's height and a label's text, drawn
// nowhere.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 768;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}
