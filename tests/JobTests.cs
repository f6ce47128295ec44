using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job of ../shared/JOBS.md, played with the host's own Play, as a player runs it.
public class JobTests {

	static T Script<T> () where T : MonoBehaviour { return (T)World.script; }

	static Transform At (string name) { return GameObject.Find (name).transform; }

	static bool Button (string name) { return GameObject.Find (name).GetComponent<tk2dButton> ().enabled; }

	static void Near (float x, float y, Vector3 actual) {
		Assert.Equal (x, actual.x, 3);
		Assert.Equal (y, actual.y, 3);
	}

	// next → N: the build index is set, LoadingScene is loaded and its Start loads that index.
	static void Next (int index) {
		Assert.Equal (index, LoadingScene.SceneNumber);
		Assert.Equal (new[] { "LoadingScene", index.ToString () }, World.loaded.Skip (World.loaded.Count - 2));
	}

	[Fact]
	public void J7_SketchMachineStampsTheChosenSketch () {
		Program.Play ("Scene=1", "Scene9Sketch", "Machine_Play_Btn");
		Scene9Sketch sketch = Script<Scene9Sketch> ();
		Assert.Equal (DorbeVan.TeldetixAdPostion.BottomCenter, DorbeVan.banner);
		Assert.True (sketch.OnBtn.activeSelf);
		Assert.False (sketch.OffBtn.activeSelf || sketch.BtnGlow.activeSelf);
		Near (0f, 0f, At ("Sketch Grid Buttond").localPosition);
		Assert.True (new[] { "1s", "2s", "3s", "4s", "5s" }.All (Button));

		Program.Play ("Sketch_3_Display");
		Assert.True (sketch.Sketch_3_onShape.activeSelf);
		Assert.False (sketch.Sketch_1_onShape.activeSelf || sketch.Sketch_2_onShape.activeSelf || sketch.Sketch_4_onShape.activeSelf || sketch.Sketch_5_onShape.activeSelf);
		Assert.Equal (3, PlayerPrefs.GetInt ("Sketch"));
		Assert.False (Button ("3s"));
		Assert.True (new[] { "1s", "2s", "4s", "5s" }.All (Button));
		Near (3.36f, -2.23f, At ("next-button").localPosition);

		Program.Play ("next");
		Next (15);
		Program.Play ("Scene=2", "Scene9Sketch", "next");
		Next (16);
		// The third path stamps the teapot instead: its next goes nowhere from here.
		Program.Play ("Scene=3", "Scene9Sketch", "next");
		Assert.Equal ("Scene9Sketch", World.loaded.Last ());
	}
}
