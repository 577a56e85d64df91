/*
 * Checks scene 10 and 11 game logic through the shared scene helpers. Each test builds its objects
 * with Make, hangs Probe counters on event points with Watch, then steps or runs the engine and
 * checks positions, event counts and sounds. Game-wide restarts and stops are triggered by adding
 * the action component to a new object and calling DoAction(null).
 */
using System.Linq;
using SmoothMoves;
using UnityEngine;
using Xunit;

public class Scene10And11Tests : SceneTest
{
	static Vector3 V(float x, float y = 0) { return new Vector3(x, y); }
	/// <summary>
	/// The template in PassingObjects is inactive, so this finds only the spawned copies that are
	/// active.
	/// </summary>
	static GameObject[] Simple() { return GameObject.FindGameObjectsWithTag("Simple"); }

	[Fact]
	public void GirlHit()
	{
		GameObject girl = Make("Girl", V(0), typeof(Collider), typeof(GirlLogicS10), typeof(AutoSubscriber));
		var logic = girl.GetComponent<GirlLogicS10>();
		// The spin checked below turns a full -360 degrees over these 0.5 s, reaching -180
		// halfway.
		logic.CollisionTime = 0.5f;
		Probe hit = Watch(logic.OnCollision);
		GameObject stone = Make("Stone", V(0), typeof(Collider));
		stone.tag = "Respawn";
		// Moving the stone away and back for one frame each makes every call a new contact with
		// the Respawn-tagged stone.
		void Hit() { stone.transform.position = V(100); Engine.Step(); stone.transform.position = V(0); Engine.Step(); }

		Hit();
		Assert.Equal(1, hit.Count);
		Engine.Run(0.25f);
		Assert.Equal(-180, girl.transform.eulerAngles.z, 0);
		Engine.Run(0.25f);
		Assert.Equal(-360, girl.transform.eulerAngles.z, 0);
		// A second hit after the spin has ended is still ignored, so the girl reacts once until
		// the game is restarted.
		Hit();
		Engine.Run(0.5f);
		Assert.Equal(1, hit.Count);
		Assert.Equal(-360, girl.transform.eulerAngles.z, 0);
		// After the restart the next hit counts again, bringing the count to 2.
		new GameObject().AddComponent<ActionRestartGame>().DoAction(null);
		Hit();
		Assert.Equal(2, hit.Count);
	}

	[Fact]
	public void RatsAndHatch()
	{
		Make("Input", V(0), typeof(InputEvents));
		GameObject hand = Make("Hand", new Vector3(0, 0, -5)), hatch = Make("Hatch", V(0, 100), typeof(Collider));
		var box = Make("Rats", V(0), typeof(RatContainerLogic)).GetComponent<RatContainerLogic>();
		box.HelpHand = hand;
		box.Hatch = hatch;
		box.RatCount = 2;
		box.HelpPointTarget = Make("Help", V(-100, 10)).transform;
		box.HatchDownTarget = Make("Down", V(0, -50)).transform;
		Probe help = Watch(box.OnShowHelp), closing = Watch(box.OnHatchClosing);
		var rats = new[] { -100, 100 }.Select(x => Make("Rat", V(x), typeof(Collider), typeof(CTouchable), typeof(RatLogicS10))).ToArray();
		foreach (GameObject rat in rats) {
			rat.transform.parent = box.transform;
			var r = rat.GetComponent<RatLogicS10>();
			r.UpTarget = Make("Up", V(0, 200)).transform;
			r.DownTarget = Make("Down", V(0, -400)).transform;
			r.UpTime = r.DownTime = 0.5f;
		}

		// The first frame shows the help once and moves the hand to HelpPointTarget's x and y,
		// keeping its own z of -5.
		Engine.Step();
		Assert.Equal(1, help.Count);
		Assert.Equal(new Vector3(-100, 10, -5), hand.transform.position);
		// Tapping the left rat plays the touch sound, turns off its collider, lowers RatCount from
		// 2 to 1 and hides the hand.
		Tap(V(-100));
		Assert.True(Played("Default: Touch"));
		Assert.False(rats[0].collider.enabled);
		Assert.Equal(1, box.RatCount);
		Assert.False(hand.activeSelf);
		Engine.Run(0.45f);
		Assert.Equal(200, rats[0].transform.position.y, 0);
		// At 1.05 s the 0.5 s up and 0.5 s down moves are done, so the rat rests at -400 and is
		// inactive.
		Engine.Run(0.6f);
		Assert.False(rats[0].activeSelf);
		Assert.Equal(-400, rats[0].transform.position.y, 1);
		// Tapping the last rat closes the hatch, which turns off its collider and reaches
		// HatchDownTarget within 0.2 s.
		Tap(V(100));
		Assert.Equal(1, closing.Count);
		Assert.False(hatch.collider.enabled);
		Engine.Run(0.2f);
		Assert.Equal(-50, hatch.transform.position.y, 1);

		// Shown once per run: a later container shows none.
		Probe none = Watch(Make("Rats 2", V(0), typeof(RatContainerLogic)).GetComponent<RatContainerLogic>().OnShowHelp);
		Engine.Step();
		Assert.Equal(0, none.Count);
	}

	[Fact]
	public void PassingObjects()
	{
		GameObject template = Make("Cart", V(0, 300));
		template.tag = "Simple";
		template.SetActive(false);
		var c = Make("Passing", V(0), typeof(SimpleObjectController)).GetComponent<SimpleObjectController>();
		// 1050 units a second: 0.5 s to EndPoint.
		c.SimpleObjects = new[] { new SimpleObjectController.SimpleObjectData { Objects = new[] { template }, MoveSpeed = 1,
			DelayStart = 1, Frequency = 2, BirthPoint = Make("Birth", V(0)).transform, EndPoint = Make("End", V(525)).transform } };

		// DelayStart is 1, so nothing spawns in the first second and a cart appears on the next
		// frame.
		Engine.Run(1);
		Assert.Empty(Simple());
		Engine.Step();
		GameObject cart = Assert.Single(Simple());
		Engine.Run(0.25f);
		// After 0.25 s the cart is halfway to EndPoint: 525 / 2 = 262.5.
		Assert.Equal(262.5, cart.transform.position.x, 1);
		Engine.Run(0.3f);
		// At 0.55 s the cart has passed EndPoint and was destroyed, which the overloaded Unity
		// equality reports as null.
		Assert.True(cart == null);
		Engine.Run(1.4f);
		Assert.Empty(Simple());
		// Frequency is 2: no second cart at 1.95 s after the first, one at 2.05 s.
		Engine.Run(0.1f);
		Assert.Single(Simple());
		// Stopping the game removes the live cart, and no new ones spawn after it.
		new GameObject().AddComponent<ActionStopGame>().DoAction(null);
		Assert.Empty(Simple());
		Engine.Run(5);
		Assert.Empty(Simple());
	}

	[Fact]
	public void RatsArrows()
	{
		GameObject rat = Make("Rat", V(-300), typeof(RatLogicS11), typeof(BoneAnimation));
		BoneAnimation anim = rat.GetComponent<BoneAnimation>();
		GameObject arrow = Make("Arrow", V(0, 1000), typeof(Collider), typeof(ArrowLogic));
		var logic = rat.GetComponent<RatLogicS11>();
		var flight = arrow.GetComponent<ArrowLogic>();
		logic.Arrow = arrow;
		logic.StartArrowPosition = Make("Start", V(0)).transform;
		flight.Target = Make("Target", V(250)).transform;
		// These actions set the arrow-flying state on a throw and clear it on hide.
		Action<ActionDoArrow>(logic.OnThrow);
		Action<ActionDoArrow>(flight.OnHide).ArrowState = false;
		Probe thrown = Watch(logic.OnThrow), target = Watch(flight.OnTarget), miss = Watch(flight.OnMiss), hide = Watch(flight.OnHide), ready = Watch(logic.OnPrepareForThrow);

		Engine.Step();
		// The animation's user trigger throws the arrow from StartArrowPosition.
		anim.FireUserTrigger();
		Assert.Equal(1, thrown.Count);
		Engine.Run(0.2f);
		Assert.Equal(0, target.Count);
		// The 250 units to Target take between 0.2 and 0.3 s, then OnTarget and OnHide fire with
		// the arrow at x 250.
		Engine.Run(0.1f);
		Assert.Equal(1, target.Count);
		Assert.Equal(1, hide.Count);
		Assert.Equal(250, target.Sender.transform.position.x, 1);
		Engine.Run(0.4f);
		Assert.Equal(0, ready.Count);
		// The rat prepares its next throw between 0.4 and 0.5 s after the hit.
		Engine.Run(0.1f);
		Assert.Equal(1, ready.Count);

		// A Finish collider on the way.
		Make("Wall", V(100), typeof(Collider)).tag = "Finish";
		// This throw hits the wall at x 100 first, so OnMiss fires there instead of OnTarget.
		anim.FireUserTrigger();
		Engine.Run(0.3f);
		Assert.Equal(1, miss.Count);
		Assert.Equal(2, hide.Count);
		Assert.Equal(100, miss.Sender.transform.position.x, 0);
		// After the stop no further throw is prepared.
		new GameObject().AddComponent<ActionStopGame>().DoAction(null);
		Engine.Run(1);
		Assert.Equal(1, ready.Count);
	}
}
