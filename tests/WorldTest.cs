using UnityEngine;
using Xunit;

// the stand-in's world is global, as Unity's is: one test at a time, each from an empty world
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WorldTest
{
	public WorldTest() {
		// Runs before each test's own constructor, so a test sets up after the world is emptied.
		Engine.Reset();
	}

	protected static void Run(float fSeconds) {
		// Whole frames only: 3.04 s gives 91 frames.
		for (int i = 0; i < System.Math.Round(fSeconds * 30); i++) Engine.Frame(1 / 30f);
	}
}
