// Stand-in for the Ex2D sprite plug-in (not the plug-in): a sprite draws nothing and keeps its
// color.
using UnityEngine;

public class exSprite : MonoBehaviour
{
	public Color color = Color.white;
}
