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

	[Fact]
	public void J1_CraneDigsTheMud () {
		Program.Play ("Scene3");
		Scene3 crane = Script<Scene3> ();
		Near (-4.11f, 0f, At ("truckitems").localPosition);
		Assert.True (crane.rightglow.activeSelf && Button ("right"));

		Program.Play ("Right_Btn");
		Near (-4.11f, 0f, At ("bg").localPosition);
		Assert.True (crane.bolt.All (bolt => bolt.GetComponent<Animator> ().enabled));

		Program.Play ("Up_Btn", "Down_Btn", "Up_Btn", "Right_Btn");
		Assert.True (crane.mud1bg.activeSelf && crane.mud2bg.activeSelf);
		Assert.False (crane.mud1.activeSelf || crane.mud2.activeSelf);

		Program.Play ("Down_Btn", "Up_Btn", "Right_Btn");
		Assert.True (crane.mud3bg.activeSelf && crane.mud4bg.activeSelf);
		Assert.False (crane.mud3.activeSelf || crane.mud4.activeSelf);

		Program.Play ("Down_Btn");
		Near (7.75f, -0.5f, At ("next-button").localPosition);
		// A fourth press of the right lever starts nothing.
		Program.Play ("Right_Btn");
		Assert.False (crane.right1glow.activeSelf || crane.rightglow.activeSelf || Button ("right"));
		Assert.Equal (90f, At ("right").localEulerAngles.z, 3);

		Program.Play ("next");
		Next (3);
	}

	[Fact]
	public void J2_ConveyerMotorFanAndFunnelFillTheTruck () {
		Program.Play ("Scene4", "conveyer_Belt_Btn1");
		Scene4 belt = Script<Scene4> ();
		Assert.True (belt.mud1_ground.activeSelf && belt.mud2_ground.activeSelf && belt.mud3_ground.activeSelf);
		Assert.False (belt.mud1_con.activeSelf || belt.mud2_con.activeSelf || belt.mud3_con.activeSelf);
		Assert.True (belt.motor_glow.activeSelf && Button ("motor_off"));

		Program.Play ("Motor_Btn");
		Assert.True (belt.handle1_glow.activeSelf);
		Program.Play ("Handle1_Btn");
		Assert.True (belt.handle2_glow.activeSelf);
		Program.Play ("Handle2_Btn");
		Near (6.44f, 0f, At ("tk2dCamera").localPosition);
		Assert.True (belt.funnel_glow.activeSelf);
		Program.Play ("Funnel_Btn");
		Assert.True (belt.handle3_glow.activeSelf);

		Program.Play ("Handle3_Btn");
		Near (0f, -0.42872f, At ("mud-layer-2").localPosition);
		Near (0.2873446f, 0.3466204f, At ("mud-layer-2").localScale);
		Assert.Equal (1.2f, At ("mud truck").localScale.y, 3);
		Near (2.23f, -1.5f, At ("next-button").localPosition);

		Program.Play ("next");
		Next (4);
	}

	[Fact]
	public void J3_TruckCarriesTheMudWhileHeld () {
		Program.Play ("Scene5", "truckMove");
		Assert.False (Script<Scene5> ().truckbtn.activeSelf);
		Near (2.5f, 0f, At ("truckItems").localPosition);
		Near (3.6f, -2.01f, At ("next-button").localPosition);
		Program.Play ("next");
		Next (5);

		// Let go early: the truck stops on the way and stays there.
		Program.Play ("Scene5", "truckMove/2", "truckStop");
		float x = At ("truckItems").localPosition.x;
		Assert.InRange (x, -12.42f + 0.1f, -1.54f - 0.1f);
		Near (0f, 0f, At ("next-button").localPosition);
	}

	[Fact]
	public void J4_WaterAndMudMixed () {
		Program.Play ("Scene=1", "Scene6", "Water_Btn");
		Scene6 mix = Script<Scene6> ();
		Assert.True (mix.Onbtn.activeSelf && mix.Mudcharacter.activeSelf);
		Assert.False (mix.GlowBtn.activeSelf || mix.Movecharacter.activeSelf || mix.stick1.activeSelf || Button ("off"));
		Assert.Equal (-9f, At ("tab2").localEulerAngles.z, 3);
		Near (3.6f, -2.01f, At ("next-button").localPosition);

		Program.Play ("next");
		Next (6);
		Program.Play ("Scene=2", "Scene6", "next");
		Next (7);
		Program.Play ("Scene=3", "Scene6", "next");
		Next (8);
		Program.Play ("Scene=0", "Scene6", "next");
		Assert.Equal ("Scene6", World.loaded.Last ());
	}

	[Fact]
	public void J18_EscapeGoesBackToTheSelectionScreen () {
		string[] scenes = { "Scene3", "Scene4", "Scene5", "Scene6", "Scene7", "Scene8", "Scene9Sketch", "Scene9TeaPot", "Scene10Ribbon", "Scene11", "Scene12" };
		foreach (string scene in scenes) {
			Program.Play (scene, "Escape");
			Assert.Equal (new[] { scene, "selection2" }, World.loaded.Skip (World.loaded.Count - 2));
		}
	}
}
