using System.Linq;
using UnityEngine;

// Does Unity's part for scene-12: builds the scene as its scene file would, with the components,
// their fields and the wiring of each EventPoint to the project's actions. No game logic here.
public class Scene12
{
	public readonly GameObject Game, BlueBeard, Spider;
	public readonly GameObject[] Foods, Icons;
	public readonly UILabel Progress;
	public readonly EventPoint Restart = new EventPoint();

	public Scene12()
	{
		new GameObject("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		new GameObject("Input").AddComponent<InputEvents>();
		new GameObject("Page").AddComponent<Page>().StartTeller = "Intro";
		Progress = new GameObject("Progress").AddComponent<ProgressTextHelper>().GetComponent<UILabel>();
		new GameObject("Teller").AddComponent<TellerIcon>();

		// Blue Beard takes the food: the drop target for "EAT".
		BlueBeard = Sprite("Blue Beard", new Vector3(300, 0), 200);
		BlueBeard.AddComponent<CCollector>().ItemUid = ItemsClass.GetItemUid("EAT");

		// The food lies on the plate, hidden until offered; each child of Game is one food.
		Game = new GameObject("Game");
		Game.AddComponent<AutoSubscriber>();
		Foods = new[] { "Cake", "Apple", "Pie" }.Select(name => Sprite(name, new Vector3(0, -100), 80)).ToArray();
		foreach (GameObject food in Foods) {
			food.transform.parent = Game.transform;
			food.GetComponent<exSprite>().color = new Color(1, 1, 1, 0);
			food.collider.enabled = false;
		}
		Game.AddComponent<EatAutoConstructorS12>();

		Spider = Sprite("Spider", new Vector3(0, 300), 80);
		Spider.collider.enabled = false;
		Spider.AddComponent<AutoSubscriber>();
		SpiderLogic spider = Spider.AddComponent<SpiderLogic>();
		spider.Target = new GameObject("Spider target").transform;
		spider.Target.position = new Vector3(0, -100);
		spider.GameController = Game;

		Icons = new[] { -450, -400, -350 }.Select(x => Sprite("Spider icon", new Vector3(x, 330), 40)).ToArray();

		GameControllerS12 controller = Game.AddComponent<GameControllerS12>();
		controller.Spider = Spider;
		controller.SpiderIcon = Icons;
		controller.Eats = Foods.ToList();

		// The food offered fades in and can be touched.
		Wire<ActionChangeColor>(controller.OnShowEat).TargetTime = 0.25f;
		Wire<ActionChangeColliderState>(controller.OnShowEat).Enabled = true;
		// Blue Beard has eaten: the next food is offered.
		Wire<ActionUnityMessage>(controller.OnBlueBeardEat, Game).MethodName = "NextEat";
		Wire<ActionChangeActive>(controller.OnSpiderIconHide);
		// A failed game stops it until it is restarted.
		Wire<ActionStopGame>(controller.OnFailGame);
		Wire<ActionRestartGame>(Restart);
		foreach (GameObject icon in Icons)
			Wire<ActionChangeActive>(Restart, icon).Activate = true;

		Say(controller.OnShowEat, "OnShowEat");
		Say(controller.OnBlueBeardWait, "OnBlueBeardWait");
		Say(controller.OnBlueBeardEat, "OnBlueBeardEat");
		Say(controller.OnBlueBeardIdle, "OnBlueBeardIdle");
		Say(controller.OnSpiderIconHide, "OnSpiderIconHide");
		Say(controller.OnFailGame, "OnFailGame");
	}

	static GameObject Sprite(string name, Vector3 position, float size)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.AddComponent<exSprite>();
		go.AddComponent<Collider>().size = new Vector3(size, size, 1);
		return go;
	}

	static T Wire<T>(EventPoint point, GameObject target = null) where T : ActionBase
	{
		T action = new GameObject(typeof(T).Name).AddComponent<T>();
		action.TargetObject = target;
		point.AttachedActions.Add(action);
		return action;
	}

	static void Say(EventPoint point, string text)
	{
		Wire<Say>(point).Text = text;
	}
}

// Prints that an EventPoint was raised, and with which object.
public class Say : ActionBase
{
	public string Text;

	protected override void DoActionImpl(GameObject sender)
	{
		Debug.Log(Text + " (" + sender.name + ")");
	}
}
