using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ObstacleDataTests
{
	[Fact]
	public void ReadsBothPositionForms()
	{
		var set = new ObstacleSet("Rock:1:-2.5,Fence:2:4/1.5");
		Assert.Equal("Rock", set.objects[0].prefab);
		Assert.Equal(1, set.objects[0].state);
		Assert.Equal(-2.5f, set.objects[0].positionX);
		Assert.Equal(float.MinValue, set.objects[0].positionY);
		Assert.Equal(2, set.objects[1].state);
		Assert.Equal(4f, set.objects[1].positionX);
		Assert.Equal(1.5f, set.objects[1].positionY);
	}

	[Fact]
	public void MissingPartOrBadNumberThrows()
	{
		Assert.Throws<IndexOutOfRangeException>(() => new ObstacleSet("Rock:1"));
		Assert.Throws<FormatException>(() => new ObstacleSet("Rock:up:1"));
		Assert.Throws<FormatException>(() => new ObstacleSet("Rock:1:1/high"));
	}

	[Fact]
	public void NewSetReusesObstacleOfSamePrefabAtSameX()
	{
		var stage = new GameObject("Stage").AddComponent<Stage>();
		PlayerLoop.Load(stage.gameObject);
		foreach (var name in new[] { "Rock", "Fence" })
		{
			var prefab = new GameObject(name);
			prefab.AddComponent<ObstacleObj>().animator = prefab.AddComponent<Animator>();
			Resources.Add("Prefabs/" + name, prefab);
		}
		var controller = new ObstacleController(new[] { "Rock:1:0,Fence:1:3", "Rock:2:0,Fence:1:5,Rock:1:3" });
		controller.SetActiveSet(controller.sets[0]);
		var first = controller.sets[0].objects;
		controller.SetActiveSet(controller.sets[1]);
		var second = controller.sets[1].objects;

		Assert.Same(first[0].animator, second[0].animator);
		Assert.Equal(2, first[0].animator.GetInteger("state"));
		Assert.NotSame(first[1].animator, second[1].animator);
		Assert.NotSame(first[1].animator, second[2].animator);
		Assert.Equal(0, first[1].animator.GetInteger("state"));
		Assert.Equal(4, controller.objects.Count);
		Assert.Equal(5f, second[1].animator.transform.position.x);
	}
}
