using UnityEngine;

// Plays a round of scene-12: drags the first food offered to Blue Beard and leaves the next one to
// the spider, printing what happens.
public static class Program
{
	public static void Main()
	{
		Scene12 scene = new Scene12();
		Engine.Run(2.5f);
		GameObject food = System.Array.Find(scene.Foods, f => f.collider.enabled);
		Debug.Log("-- the player drags " + food.name + " to Blue Beard");
		Vector3 screen = new Vector3(512, 384);
		Engine.SetMouse(food.transform.position + screen, true);
		Engine.Step();
		Engine.SetMouse(scene.BlueBeard.transform.position + screen, true);
		Engine.Step();
		Engine.SetMouse(scene.BlueBeard.transform.position + screen, false);
		Debug.Log("-- the player waits");
		Engine.Run(9f);
		Debug.Log("-- eaten: " + scene.Progress.text + "; spider icons left: " + System.Array.FindAll(scene.Icons, i => i.activeSelf).Length);
	}
}
