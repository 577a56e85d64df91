/*
 * Tests Scene 1 and 2 pieces by building them by hand and watching their events: the body-part
 * chooser, the blue beard's progress states, flying notes meeting tagged colliders and the
 * obstacle spawner. Point makes a bare object that only marks a position.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class Scene01And02Tests : SceneTest
{
	class Body : MonoBehaviour
	{
		/// <summary>
		/// Records the part index last sent by a ChangeCurrentPart message, so the test can see
		/// which part was chosen.
		/// </summary>
		public int Part;
		void ChangeCurrentPart(int part) { Part = part; }
	}

	static Transform Point(float x, float y)
	{
		return Make("p", new Vector3(x, y)).transform;
	}

	[Fact]
	public void BodyPartChoice()
	{
		UILabel header = Make("Task", default, typeof(ServiceText), typeof(Page)).GetComponent<UILabel>();
		var arrow = Make("Arrow", new Vector3(0, 100));
		var go = Make("Parts", default, typeof(AutoSubscriber), typeof(Body), typeof(ChangePartController));
		var parts = go.GetComponent<ChangePartController>();
		parts.HorizontalArrow = arrow;
		parts.PartPositions = new[] { 100, 0, -100 }.Select(y => Point(0, y)).ToArray();
		parts.TaskHeaders = new[] { "head", "body", "legs" };
		Action<ActionUnityMessage>(parts.OnCicleChange, go).MethodName = "SetCiclePos";
		Probe select = Watch(parts.OnPartSelect), changed = Watch(parts.OnChanged), cicle = Watch(parts.OnCicleChange);

		Engine.Run(1.1f);
		Assert.Equal("HEAD", header.text);
		go.SendMessage("PartDown");
		Assert.Equal(1, select.Count);
		Assert.Equal("BODY", header.text);
		Engine.Run(0.3f);
		Assert.Equal(0, arrow.transform.position.y);
		Assert.Equal(1, go.GetComponent<Body>().Part);
		Assert.Equal(1, changed.Count);
		go.SendMessage("PartUp");
		Engine.Run(0.3f);
		// From HEAD, PartUp wraps to the last part, LEGS. The wrap raises OnCicleChange with the
		// arrow as sender and puts the arrow at -100 with no wait.
		go.SendMessage("PartUp");
		Assert.Same(arrow, cicle.Sender);
		Assert.Equal("LEGS", header.text);
		Assert.Equal(-100, arrow.transform.position.y);
	}

	[Fact]
	public void BlueBeardStates()
	{
		Make("Progress", default, typeof(ProgressTextHelper));
		var go = Make("Blue Beard", default, typeof(SmoothMoves.BoneAnimation), typeof(CBlueBeardLogicS2));
		var logic = go.GetComponent<CBlueBeardLogicS2>();
		logic._2StateBoard = 1;
		logic._3StateBoard = 3;
		logic._4StateBoard = 4;
		var collected = new EventPoint();
		Action<ActionProgressStep>(collected);
		Action<ActionUnityMessage>(collected, go).MethodName = "Collect";
		Probe[] states = { Watch(logic.On2State), Watch(logic.On3State), Watch(logic.On4State) };
		Engine.Step();

		// Boards are 1, 3 and 4, and the digits are the counts of On2State, On3State and On4State.
		// One step gives 100, three give 110 and four give 111, so each state fires once, when
		// progress reaches its board.
		foreach (string expected in new[] { "100", "100", "110", "111" }) {
			collected.Raise(null);
			Assert.Equal(expected, string.Concat(states.Select(p => p.Count)));
		}
	}

	[Fact]
	public void FlyingNotes()
	{
		Make("F", new Vector3(150, 50), typeof(Collider)).tag = "Finish";
		Make("P", new Vector3(50, -250), typeof(Collider)).tag = "Player";
		// Each note flies for 10 s. Note 0 goes from (0, 0) over (100, 100) to (200, 0), through
		// Finish at (150, 50); note 1 goes from (0, -300) toward (200, -300), crossing Player at
		// (50, -250).
		var notes = new[] { 0, -300 }.Select(y => {
			var note = Make("Note", new Vector3(0, y), typeof(Collider), typeof(CNoteLogic)).GetComponent<CNoteLogic>();
			note.FlyPath = new[] { Point(100, y + 100), Point(200, y) };
			note.FlyTime = 10;
			note.SendMessage("Fly");
			return note;
		}).ToArray();
		Probe earth = Watch(notes[0].OnEarth), collect = Watch(notes[1].OnCollect);
		var t = notes[0].transform;

		Engine.Run(5);
		Assert.Equal(100, t.position.x, 0);
		Assert.Equal(180, t.eulerAngles.z, 0);
		Assert.Same(notes[1].gameObject, collect.Sender);
		// Fly in mid-flight doesn't restart the note: its first flight still lands at 10 s, and
		// the collected note 1 stays near x 50.
		notes[0].SendMessage("Fly");
		Engine.Run(5.5f);
		Assert.Equal(1, earth.Count);
		Assert.Equal(200, t.position.x);
		Assert.InRange(notes[1].transform.position.x, 40, 60);
		// it passed Finish
		notes[0].SendMessage("Fly");
		Assert.False(notes[0].collider.enabled);
		Engine.Run(10.5f);
		Assert.Equal(2, earth.Count);
	}

	[Fact]
	public void Obstacles()
	{
		var logic = Make("Obstacles", default, typeof(Page), typeof(AutoSubscriber), typeof(CObstacleLogicS2)).GetComponent<CObstacleLogicS2>();
		logic.Obstacles = Enumerable.Range(0, 3).Select(i => {
			var obj = Make(i + "", default, typeof(Collider));
			obj.tag = "Respawn";
			return new CObstacleLogicS2.ObstacleObjectData { Obj = obj, BirthPoint = Point(500, 100 * i), EndPoint = Point(-500, 100 * i) };
		}).ToList();
		logic.MoveSpeed = 1;
		logic.ObstacleFreqMin = 1;
		logic.ObstacleFreqMax = 2;
		logic.HelpHand = Make("Hand", default);
		Probe help = Watch(logic.OnShowHelp);

		var seen = new List<GameObject>();
		System.Func<GameObject> clone = () => GameObject.FindGameObjectsWithTag("Respawn").FirstOrDefault(g => g.name.Length > 1);
		float last = 1.02f;
		while (seen.Count < 6) {
			Engine.Step();
			var o = clone();
			if (o == null || seen.Contains(o))
				continue;
			// Spawns come 1 to 2 s apart, widened for frame steps. Because last starts at 1.02,
			// the first clone must appear between 2.01 and 3.06 s.
			Assert.InRange(Time.time - last, 0.99f, 2.04f);
			// A clone's name must start with its original's digit; for example, a clone of 2 must
			// be born at (500, 200).
			Assert.Equal(new Vector3(500, 100 * (o.name[0] - '0')), o.transform.position);
			// No obstacle repeats within a run of three spawns. With four seen, Skip(3) compares
			// only against the fourth.
			Assert.DoesNotContain(o.name, seen.Skip(seen.Count / 3 * 3).Select(s => s.name));
			if (seen.Count == 0)
				Assert.Same(o.transform, logic.HelpHand.transform.parent);
			seen.Add(o);
			last = Time.time;
		}
		Assert.Equal(1, help.Count);
		Engine.Run(0.5f);
		Assert.Equal(-25, seen[5].transform.position.x, 0);

		// Stopping the game turns off the moving obstacle's collider at once, removes it within
		// 0.5 s and spawns nothing over the next 180 steps.
		Action<ActionStopGame>(new EventPoint()).DoAction(null);
		Assert.False(seen[5].collider.enabled);
		Engine.Run(0.5f);
		Assert.True(seen[5] == null);
		for (int i = 0; i < 180; i++, Engine.Step())
			Assert.Null(clone());
	}
}
