/*
 * Plays one game of the code-built Scene12 through its log: food offers, feeding the blue beard,
 * the spider stealing food left too long, failure at the fourth theft and a restart. Count matches
 * whole log lines. Offered gives the one food that is both active and touchable, and fails unless
 * there is exactly one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FoodAndSpiderTests : SceneTest
{
	static int Count(string line)
	{
		return Engine.Log.Count(l => l == line);
	}

	static GameObject Offered(Scene12 scene)
	{
		return scene.Foods.Single(f => f.activeSelf && f.collider.enabled);
	}

	[Fact]
	public void FoodAndThievingSpider()
	{
		Scene12 scene = new Scene12();
		Engine.Run(2.1f);
		GameObject food = Offered(scene);
		// After the log's first line come the food offer and the blue beard's wait.
		Assert.Equal(new[] { "OnShowEat (" + food.name + ")", "OnBlueBeardWait (Game)" }, Engine.Log.Skip(1));

		// Eaten: no theft of it follows; the next food is offered and left alone.
		Drag(food.transform.position, scene.BlueBeard.transform.position);
		Engine.Run(0.5f);
		Assert.False(food.activeSelf);
		Assert.Equal("1", scene.Progress.text);
		Assert.Equal(1, Count("OnBlueBeardEat (Game)"));
		Engine.Run(3.2f);
		Assert.Equal(0, Count("OnBlueBeardIdle (Game)"));
		food = Offered(scene);
		Engine.Run(0.5f);
		Assert.Equal(1, Count("OnBlueBeardIdle (Game)"));
		Assert.Equal(0, Count("OnSpiderIconHide (Spider icon)"));
		Engine.Run(2f);
		Assert.False(scene.Icons[0].activeSelf);
		Assert.Equal(0, food.GetComponent<exSprite>().color.a);
		Assert.Equal(new Vector3(0, -100), food.transform.position);

		// Held when the time runs out: the theft waits until it is back in place.
		Engine.Run(1.1f);
		food = Offered(scene);
		// SetMouse takes screen points. With the default 1024 by 768 screen and orthographicSize
		// 384, one pixel is one world unit and pixel (512, 384) is the camera's centre. Adding
		// (512, 384) therefore turns a world point into a screen point when the camera sits at the
		// origin.
		Engine.SetMouse(food.transform.position + new Vector3(512, 384), true);
		Engine.Run(3.5f);
		Assert.Equal(1, Count("OnBlueBeardIdle (Game)"));
		Engine.SetMouse(new Vector3(512, 384), false);
		Engine.Run(0.5f);
		Assert.Equal(2, Count("OnBlueBeardIdle (Game)"));

		// Two more thefts: the fourth fails the game.
		Engine.Run(13.5f);
		Assert.Equal(4, Count("OnBlueBeardIdle (Game)"));
		Assert.Equal(1, Count("OnFailGame (Game)"));
		Assert.True(scene.Icons.All(i => !i.activeSelf));

		int offers = Engine.Log.Count(l => l.StartsWith("OnShowEat"));
		scene.Restart.Raise(null);
		Assert.True(scene.Icons.All(i => i.activeSelf));
		Assert.True(scene.Foods.All(f => f.activeSelf && f.transform.position.y == -100));
		Engine.Run(1.1f);
		Assert.True(Engine.Log.Count(l => l.StartsWith("OnShowEat")) > offers);
	}
}
