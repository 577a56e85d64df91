/*
 * Checks scene 11 spider webs. Web builds a container resting at y 0 with its spider hidden above
 * and not touchable, and forwards a touch on the spider to the container as a "SpiderTouch"
 * message. One test checks that the game controller activates the webs one at a time on
 * NextSpider. The other activates a web, drags and releases the spider, and checks the damped
 * swing back to rest.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Scene11SpiderTests : SceneTest
{
	// A web resting at y 0 (the container's own height), its spider hidden above at 300.
	static SpiderContainerLogic Web(float x)
	{
		SpiderContainerLogic web = Make("Web", new Vector3(x, 0), typeof(SpiderContainerLogic)).GetComponent<SpiderContainerLogic>();
		web.Spider = Make("Spider", new Vector3(x, 300), typeof(Collider), typeof(CTouchable));
		// The collider stays off until the web is activated, which turns it on.
		web.Spider.collider.enabled = false;
		Action<ActionUnityMessage>(web.Spider.GetComponent<CTouchable>().OnTouch, web.gameObject).MethodName = "SpiderTouch";
		web.WebTargetPosition = web.transform;
		web.SpiderMaxDown = Make("Down", new Vector3(x, -200)).transform;
		web.SpiderMaxUp = Make("Up", new Vector3(x, 200)).transform;
		return web;
	}

	[Fact]
	public void SpidersInTurn()
	{
		Make("Page", Vector3.zero, typeof(Page));
		GameObject game = Make("Game", Vector3.zero, typeof(GameControllerS11));
		SpiderContainerLogic[] webs = { Web(-300), Web(0), Web(300) };
		game.GetComponent<GameControllerS11>().SpiderContainers = webs.Select(w => w.gameObject).ToArray();
		Probe[] on = webs.Select(w => Watch(w.OnWebActivate)).ToArray();

		// At 0.9 s the first spider has not moved yet; by 1.6 s only the first web has been
		// activated.
		Engine.Run(0.9f);
		Assert.Equal(300, webs[0].Spider.transform.position.y);
		Engine.Run(0.7f);
		Assert.Equal(new[] { 1, 0, 0 }, on.Select(p => p.Count));
		game.SendMessage("NextSpider");
		Engine.Run(0.6f);
		Assert.Equal(new[] { 1, 1, 0 }, on.Select(p => p.Count));
		game.SendMessage("NextSpider");
		// Two calls in one frame still leave every web activated exactly once.
		game.SendMessage("NextSpider");
		Engine.Run(0.6f);
		Assert.Equal(new[] { 1, 1, 1 }, on.Select(p => p.Count));
	}

	[Fact]
	public void SpiderWeb()
	{
		Make("Input", Vector3.zero, typeof(InputEvents));
		SpiderContainerLogic web = Web(0);
		Transform spider = web.Spider.transform;
		Probe on = Watch(web.OnWebActivate), up = Watch(web.OnSpiderUp), down = Watch(web.OnSpiderDown), idle = Watch(web.OnSpiderIdle);
		Engine.Step();
		// Activation lowers the spider from 300 to its rest at 0 within 0.6 s and makes it
		// touchable.
		web.SendMessage("Activate");
		Engine.Run(0.6f);
		Assert.Equal(0, spider.position.y);
		Assert.True(web.Spider.collider.enabled);
		Assert.Equal(1, on.Count);

		// Dragged to -100, then past SpiderMaxDown (ignored), released there.
		Action<float, bool> mouse = (y, held) => { Engine.SetMouse(new Vector3(512, 384 + y), held); Engine.Step(); };
		mouse(0, true);
		mouse(-100, true);
		// -300 lies below SpiderMaxDown at -200, so the spider stays at -100.
		mouse(-300, true);
		Assert.Equal(-100, spider.position.y);
		Assert.Equal(1, idle.Count);
		mouse(-300, false);
		// Records the spider's height over 200 frames after release.
		float[] ys = new float[200];
		for (int i = 0; i < ys.Length; i++) {
			Engine.Step();
			ys[i] = spider.position.y;
		}
		// Turning points (frames without a move dropped): the mirror 100, then smaller, alternately.
		ys = ys.Where((y, i) => i == 0 || y != ys[i - 1]).ToArray();
		// A turning point is a height where the step before and the step after have opposite
		// signs.
		float[] turns = ys.Where((y, i) => i > 0 && i < ys.Length - 1 && (y - ys[i - 1]) * (ys[i + 1] - y) < 0).ToArray();
		Assert.Equal(100, turns[0], 0);
		Assert.True(turns.Length > 2);
		for (int i = 1; i < turns.Length; i++)
			Assert.True(turns[i] * turns[i - 1] < 0 && Math.Abs(turns[i]) < Math.Abs(turns[i - 1]));
		Assert.True(up.Count > 0 && down.Count > 0);
		Assert.Equal(0, spider.position.y);
		Assert.Equal(2, idle.Count);

		// Released above rest: back to rest, no swing.
		int swings = up.Count + down.Count;
		Drag(Vector3.zero, new Vector3(0, 150));
		Assert.Equal(150, spider.position.y);
		Engine.Run(0.6f);
		Assert.Equal(0, spider.position.y);
		Assert.Equal(swings, up.Count + down.Count);

		// An arrow flies: touches do nothing.
		new GameObject("Arrow").AddComponent<ActionDoArrow>().DoAction(null);
		Drag(Vector3.zero, new Vector3(0, -100));
		Assert.Equal(0, spider.position.y);
		Assert.Equal(3, idle.Count);
	}
}
