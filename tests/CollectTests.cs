/*
 * Drives the drag-and-drop collecting games in a running scene. Each test builds items and drop
 * targets as sprites with colliders, lets the engine start them and drags with the mouse. It then
 * checks the clips played, the teller's icon, the progress label, positions, colliders and alpha.
 * The constructor adds the input, teller and progress objects the tests read. Items are matched to
 * targets by the uid ItemsClass.GetItemUid gives for a name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CollectTests : SceneTest
{
	TellerIcon teller;
	UILabel progress;
	/// <summary>
	/// Items start at x -200, so start is both an item's home and where drags begin; away lies on
	/// no target, so a drop there sends the item back.
	/// </summary>
	Vector3 start = new Vector3(-200, 0), away = new Vector3(0, -200);

	public CollectTests()
	{
		Make("Input", Vector3.zero, typeof(InputEvents));
		teller = Make("Teller", Vector3.zero, typeof(TellerIcon)).GetComponent<TellerIcon>();
		progress = Make("Progress", Vector3.zero, typeof(ProgressTextHelper)).GetComponent<UILabel>();
	}

	static GameObject Sprite(string name, float x, float y = 0)
	{
		return Make(name, new Vector3(x, y), typeof(Collider), typeof(exSprite));
	}

	// A drop target for the uid.
	static GameObject Target(string uid, float x, float y = 0)
	{
		GameObject go = Sprite("Target " + uid, x, y);
		go.AddComponent<CCollector>().ItemUid = ItemsClass.GetItemUid(uid);
		return go;
	}

	static float Alpha(GameObject go)
	{
		return go.GetComponent<exSprite>().color.a;
	}

	[Fact]
	public void PictureMatching()
	{
		GameControllerS6 game = Make("Game", Vector3.zero).AddComponent<GameControllerS6>();
		// Picture i starts at x -300 + 200i and its target sits at 300 - 200i. Uid 3 is at -300
		// with its target at 300, and uid 4 is at -100 with its target at 100.
		game.Objects = new[] { "3", "4" }.Select((uid, i) => new GameControllerS6.GameObjectData {
			ItemUID = uid, DraggedObj = Sprite("Picture", -300 + 200 * i), Collector = Target(uid, 300 - 200 * i) }).ToArray();
		game.HelpPoints = new HelpPointData { Points = new[] { Make("Help", Vector3.zero).transform } };
		GameObject a = game.Objects[0].DraggedObj, b = game.Objects[1].DraggedObj, place = game.Objects[0].Collector;
		Probe shown = Watch(game.OnShowPicture), started = Watch(game.OnDoGame);
		Engine.Step();
		// The x values are sorted, so the check holds whichever of the two places the game gives
		// each picture.
		Assert.Equal(new[] { -300f, -100f }, new[] { a, b }.Select(o => o.transform.position.x).OrderBy(x => x));
		Assert.Equal(a.transform.position, game.HelpPoints.Points[0].position);
		game.SendMessage("ShowPicture");
		Assert.Same(a, shown.Sender);
		game.SendMessage("ShowPicture");
		Assert.Same(b, shown.Sender);
		game.SendMessage("DoGame");
		Assert.Equal(1, started.Count);

		Vector3 bAt = b.transform.position;
		// A drop on no target plays the return clip and shows the wrong icon, and within 0.4 s b
		// is back where it was.
		Drag(bAt, away);
		Assert.True(Played("Default: Return"));
		Assert.Equal(TellerIcon.IconActionType.Wrong, teller.Shown);
		Engine.Run(0.4f);
		Assert.Equal(bAt, b.transform.position);

		// Dropped a quarter unit off its target at (300, 0), a snaps exactly onto it, and neither
		// collider stays on.
		Drag(a.transform.position, new Vector3(300.25f, 0.25f));
		Assert.Equal(new Vector3(300, 0), a.transform.position);
		Assert.False(a.collider.enabled || place.collider.enabled);
		Assert.True(Played("Default: Right") && Played("TellerSpeech: Tale3"));
		Assert.Equal("1", progress.text);
		Engine.Run(0.6f);
		Assert.Equal(0, Alpha(place));
	}

	[Fact]
	public void FoodToCollect()
	{
		GameObject apple = Sprite("Apple", -200);
		Target("Apple", 200);
		Target("Pear", 0, 200);
		EatAutoConstructor eats = Make("Eats", Vector3.zero).AddComponent<EatAutoConstructor>();
		eats.Eats = new[] { new EatAutoConstructor.EatData { ItemUID = "Apple", Obj = apple } };
		eats.TouchClip = "Crunch";
		eats.ReturnClip = "Back";
		eats.RightClip = "Yum";
		eats.WrongClip = "Nope";
		Engine.Step();

		// (0, 200) is the Pear target, so the apple is refused: the touch clip plays, then the
		// wrong one.
		Drag(start, new Vector3(0, 200));
		Assert.True(Played("Default: Crunch") && Played("Default: Nope"));
		Drag(start, away);
		Assert.True(Played("Default: Back"));
		Assert.Equal(TellerIcon.IconActionType.Wrong, teller.Shown);
		Engine.Run(0.4f);
		Assert.Equal(start, apple.transform.position);

		Drag(start, new Vector3(200, 0));
		Assert.True(Played("Default: Yum"));
		Assert.Equal(TellerIcon.IconActionType.Good, teller.Shown);
		Assert.Equal("1", progress.text);
		// The eaten apple stays active for at least 0.2 s after the drop and is hidden, fully
		// transparent, by 0.3 s.
		Engine.Run(0.2f);
		Assert.True(apple.activeSelf);
		Engine.Run(0.1f);
		Assert.False(apple.activeSelf);
		Assert.Equal(0, Alpha(apple));
	}

	[Fact]
	public void ThingsToPlaces()
	{
		GameObject cup = Sprite("Cup", -200), shelf = Target("Cup", 200);
		shelf.collider.enabled = false;
		shelf.GetComponent<exSprite>().color = new Color(1, 1, 1, 0);
		ThingAutoConstructor things = Make("Things", Vector3.zero).AddComponent<ThingAutoConstructor>();
		things.Objects = new[] { new ThingAutoConstructor.GameObjectData { ItemUID = "Cup", DraggedObj = cup, Collector = shelf } };
		things.ReturnClip = "Back";
		things.RightClip = "Yum";
		Engine.Step();
		Assert.True(shelf.collider.enabled);

		Drag(start, away);
		Assert.True(Played("Default: Back"));
		Assert.Equal(TellerIcon.IconActionType.Wrong, teller.Shown);
		Engine.Run(0.4f);
		Assert.Equal(start, cup.transform.position);

		Drag(start, new Vector3(200, 0));
		Assert.True(Played("Default: Yum"));
		Assert.False(cup.collider.enabled || shelf.collider.enabled);
		Assert.Equal("1", progress.text);
		Engine.Run(0.6f);
		Assert.False(cup.activeSelf);
		Assert.Equal(0, Alpha(cup));
		// The shelf started transparent with its collider off; the first step turned the collider
		// on, and after a right drop the cup fades out and hides while the shelf ends opaque.
		Assert.Equal(1, Alpha(shelf));
	}

	// A bare item that a drop target for "Key" at (200, 0) takes.
	static CCollectedItem Key()
	{
		CCollectedItem item = Sprite("Key", -200).AddComponent<CCollectedItem>();
		item.AllowDrag = true;
		item.ItemUid = ItemsClass.GetItemUid("Key");
		return item;
	}

	[Fact]
	public void RejectedOrDroppedItemGoesBackToItsRelocatedStart()
	{
		CCollectedItem item = Key();
		Target("Lock", 200);
		Probe rejected = Watch(item.OnRejected), back = Watch(item.OnReturnStart), home = Watch(item.OnReturnEnd);
		Engine.Step();
		// OnRelocated makes the item's current place, (-100, 0), the spot it returns to.
		Vector3 spot = item.transform.position = new Vector3(-100, 0);
		item.SendMessage("OnRelocated");

		// A drop on the Lock target raises OnRejected and leaves the item at its spot by the end
		// of the drag, without raising OnReturnStart.
		Drag(spot, new Vector3(200, 0));
		Assert.Equal(1, rejected.Count);
		Assert.Equal(spot, item.transform.position);
		Drag(spot, new Vector3(0, 100));
		Assert.Equal(1, back.Count);
		// The return from (0, 100) to (-100, 0) takes more than 0.15 s and at most 0.35 s, and
		// midway x lies strictly between its ends.
		Engine.Run(0.15f);
		Assert.InRange(item.transform.position.x, -90f, -10f);
		Assert.Equal(0, home.Count);
		Engine.Run(0.2f);
		Assert.Equal(spot, item.transform.position);
		Assert.Equal(1, home.Count);
	}

	[Fact]
	public void CollectedItemIgnoresTouchesUntilUndoneWhereAllowed()
	{
		CCollectedItem item = Key();
		Target("Key", 200);
		Probe collected = Watch(item.OnCollected);
		Engine.Step();
		Vector3 place = new Vector3(200, 0);
		Drag(start, place);
		// A collected item ignores a tap, and so does an undo while AllowUnCollect is false.
		Tap(place);
		Assert.Equal(1, collected.Count);
		item.UndoCollect();
		Tap(place);
		Assert.Equal(1, collected.Count);
		item.AllowUnCollect = true;
		item.UndoCollect();
		// Once the undo is allowed, a tap on the item, still lying on its target, collects it
		// again.
		Tap(place);
		Assert.Equal(2, collected.Count);
	}
}
