using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The tests share the stand-in's one scene: each starts on a cleared one with a camera at the
// middle of a 1024x768 screen, so a world point (x, y) is the screen point (x + 512, y + 384).
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Clear();
		Make("Camera", new Vector3(0, 0, -10), typeof(Camera));
	}

	protected static GameObject Make(string name, Vector3 position, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		foreach (Type type in components)
			go.AddComponent(type);
		return go;
	}

	protected static T Action<T>(EventPoint point, GameObject target = null) where T : ActionBase
	{
		T action = new GameObject(typeof(T).Name).AddComponent<T>();
		action.TargetObject = target;
		point.AttachedActions.Add(action);
		return action;
	}

	// An action that counts its runs and keeps the last sender.
	protected class Probe : ActionBase
	{
		public int Count;
		public GameObject Sender;

		protected override void DoActionImpl(GameObject sender)
		{
			Count++;
			Sender = sender;
		}
	}

	protected static Probe Watch(EventPoint point)
	{
		return Action<Probe>(point);
	}

	// Presses at one world point, drags to the other and lets go there.
	protected static void Drag(Vector3 from, Vector3 to)
	{
		Engine.SetMouse(from + new Vector3(512, 384), true);
		Engine.Step();
		Engine.SetMouse(to + new Vector3(512, 384), true);
		Engine.Step();
		Engine.SetMouse(to + new Vector3(512, 384), false);
		Engine.Step();
	}

	protected static void Tap(Vector3 at)
	{
		Drag(at, at);
	}

	protected static bool Played(string channelAndClip)
	{
		return Engine.Sounds.Contains(channelAndClip);
	}
}
