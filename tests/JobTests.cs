/*
 * Plays each job of the game through Program.Play, the same entry the command-line host uses, then
 * checks the scene's objects, fields and stored values. Every Play call works in the one static
 * World, so a test can load a scene, play a few steps, assert, and call Play again to go on from
 * there. PlayerPrefs, LoadingScene.SceneNumber, GameManager.Instance, DorbeVan.banner,
 * Advertisement and Application.platform are static too and outlive a test, so tests reset the
 * values they rely on, some in finally blocks, and the tests are made to take turns. The small
 * helpers read the loaded scene's script, find objects by name and compare positions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world: the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job of the game, played with the host's own Play, as a player runs it.
public class JobTests {

	/// <summary>
	/// World.script is the script that Load puts on the object named after a scene; after a load by
	/// build index it is null, and a scene of another script type makes this cast throw
	/// InvalidCastException.
	/// </summary>
	static T Script<T> () where T : MonoBehaviour { return (T)World.script; }

	/// <summary>
	/// GameObject.Find gives the active object of that name, a new blank active one at the origin
	/// for a name no object has, and null when only hidden objects bear it, in which case reading
	/// transform here throws NullReferenceException.
	/// </summary>
	static Transform At (string name) { return GameObject.Find (name).transform; }

	/// <summary>
	/// A component that GetComponent makes up starts switched off, so true here means a script
	/// switched the button on.
	/// </summary>
	static bool Button (string name) { return GameObject.Find (name).GetComponent<tk2dButton> ().enabled; }

	/// <summary>
	/// Only x and y are compared, each rounded to three decimals, and z is left out: an expected
	/// 3.5 passes an actual 3.4999 but not 3.49.
	/// </summary>
	static void Near (float x, float y, Vector3 actual) {
		Assert.Equal (x, actual.x, 3);
		Assert.Equal (y, actual.y, 3);
	}

	// next → N: the build index is set, LoadingScene is loaded and its Start loads that index.
	static void Next (int index) {
		// SceneNumber is static and keeps the index the last next button set, even from an earlier
		// test; the list check below is what shows the load just happened.
		Assert.Equal (index, LoadingScene.SceneNumber);
		// The next step loads LoadingScene by name; at the end of that frame Load gives it an
		// object with the LoadingScene script, Run keeps playing frames while that script is
		// unstarted, and its Start asks for the index, which loads at the end of the following
		// frame and is recorded as text, so for index 15 the last two entries are "LoadingScene"
		// and "15".
		Assert.Equal (new[] { "LoadingScene", index.ToString () }, World.loaded.Skip (World.loaded.Count - 2));
	}

	[Fact]
	public void SketchMachineStampsTheChosenSketch () {
		// Scene=1 comes before any scene here, so Assign looks for a public Scene field on
		// whatever script is still loaded and, finding none, sets GameManager.Instance.Scene; the
		// scene then loads and runs until idle, and so does the button message after it.
		Program.Play ("Scene=1", "Scene9Sketch", "Machine_Play_Btn");
		Scene9Sketch sketch = Script<Scene9Sketch> ();
		// DorbeVan.banner is static and holds the last position any scene showed in the run.
		Assert.Equal (DorbeVan.TeldetixAdPostion.BottomCenter, DorbeVan.banner);
		Assert.True (sketch.OnBtn.activeSelf);
		Assert.False (sketch.OffBtn.activeSelf || sketch.BtnGlow.activeSelf);
		Near (0f, 0f, At ("Sketch Grid Buttond").localPosition);
		Assert.True (new[] { "1s", "2s", "3s", "4s", "5s" }.All (Button));

		// The scene from the previous Play is still loaded, so this step only sends the message to
		// its script.
		Program.Play ("Sketch_3_Display");
		Assert.True (sketch.Sketch_3_onShape.activeSelf);
		Assert.False (sketch.Sketch_1_onShape.activeSelf || sketch.Sketch_2_onShape.activeSelf || sketch.Sketch_4_onShape.activeSelf || sketch.Sketch_5_onShape.activeSelf);
		// PlayerPrefs lives in a static dictionary for the whole process, so this choice is also
		// seen by later tests.
		Assert.Equal (3, PlayerPrefs.GetInt ("Sketch"));
		Assert.False (Button ("3s"));
		Assert.True (new[] { "1s", "2s", "4s", "5s" }.All (Button));
		Near (3.36f, -2.23f, At ("next-button").localPosition);

		Program.Play ("next");
		Next (15);
		// The same scene with Scene=2 leads to index 16 instead of 15.
		Program.Play ("Scene=2", "Scene9Sketch", "next");
		Next (16);
		// The third path stamps the teapot instead: its next goes nowhere from here.
		Program.Play ("Scene=3", "Scene9Sketch", "next");
		// Load adds every scene to World.loaded, so an unchanged last entry shows that next loaded
		// nothing.
		Assert.Equal ("Scene9Sketch", World.loaded.Last ());
	}

	[Fact]
	public void CraneDigsTheMud () {
		Program.Play ("Scene3");
		Scene3 crane = Script<Scene3> ();
		Near (-4.11f, 0f, At ("truckitems").localPosition);
		Assert.True (crane.rightglow.activeSelf && Button ("right"));

		// The lever is off as soon as it is tapped, so a quick second tap cannot start the next step too.
		Program.Play ("Right_Btn/0.05");
		Assert.False (Button ("right"));
		while (World.Busy) World.Frame ();
		Near (-4.11f, 0f, At ("bg").localPosition);
		// A made-up Animator starts off, so each bolt's Animator being on means the scene switched
		// it on.
		Assert.True (crane.bolt.All (bolt => bolt.GetComponent<Animator> ().enabled));

		// Each step runs until idle before the next is sent, so each press starts from where the
		// last one ended.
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
	public void ConveyerMotorFanAndFunnelFillTheTruck () {
		// The motor is tapped as soon as it lights, and stays off while it runs.
		Program.Play ("Scene4", "conveyer_Belt_Btn1/0.1");
		while (!Button ("motor_off") && World.Busy) World.Frame ();
		Scene4 belt = Script<Scene4> ();
		Assert.True (belt.mud1_ground.activeSelf && belt.mud2_ground.activeSelf && belt.mud3_ground.activeSelf);
		Assert.False (belt.mud1_con.activeSelf || belt.mud2_con.activeSelf || belt.mud3_con.activeSelf);
		Assert.True (belt.motor_glow.activeSelf && Button ("motor_off"));

		Program.Play ("Motor_Btn");
		Assert.False (belt.motor_glow.activeSelf || Button ("motor_off"));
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
	public void TruckCarriesTheMudWhileHeld () {
		// With no seconds given, the held button runs until idle, so the truck finishes its whole
		// way.
		Program.Play ("Scene5", "truckMove");
		Assert.False (Script<Scene5> ().truckbtn.activeSelf);
		Near (2.5f, 0f, At ("truckItems").localPosition);
		Near (3.6f, -2.01f, At ("next-button").localPosition);
		Program.Play ("next");
		Next (5);

		// Let go early: the truck stops on the way and stays there.
		Program.Play ("Scene5", "truckMove/2", "truckStop");
		float x = At ("truckItems").localPosition.x;
		// The bounds are pulled in by 0.1, to -12.32 and -1.64, so a truck sitting at either bound
		// fails.
		Assert.InRange (x, -12.42f + 0.1f, -1.54f - 0.1f);
		Near (0f, 0f, At ("next-button").localPosition);
	}

	[Fact]
	public void WaterAndMudMixed () {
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
		// With Scene=0, a value outside 1 to 3, next loads nothing and Scene6 stays the last scene
		// loaded.
		Program.Play ("Scene=0", "Scene6", "next");
		Assert.Equal ("Scene6", World.loaded.Last ());
	}

	[Fact]
	public void EscapeGoesBackToTheSelectionScreen () {
		string[] scenes = { "Scene3", "Scene4", "Scene5", "Scene6", "Scene7", "Scene8", "Scene9Sketch", "Scene9TeaPot", "Scene10Ribbon", "Scene11", "Scene12" };
		foreach (string scene in scenes) {
			// Escape is a KeyCode name, so Play sets World.key and runs until idle; Input reports
			// the key for one frame only, since Frame clears it after the Updates and coroutines.
			Program.Play (scene, "Escape");
			// The last two loads must be the scene itself and selection2, so Escape loads
			// selection2 with no LoadingScene between them.
			Assert.Equal (new[] { scene, "selection2" }, World.loaded.Skip (World.loaded.Count - 2));
		}
	}

	[Fact]
	public void PotteryWheelWhileThePedalIsHeld () {
		Program.Play ("Scene=2", "Scene7", "Shape1_Btn");
		Scene7 wheel = Script<Scene7> ();
		Assert.True (wheel.Shape1demo.activeSelf && Button ("pedal-button"));
		// Let go before the shape is done: the pedal glows again, and holding it again finishes the shape.
		Program.Play ("Pedal_Shape1_Play/5", "Pedal_Shape1_Stop");
		Assert.True (wheel.glowPedal.activeSelf);
		Assert.False (wheel.glowBtn2.activeSelf);
		Program.Play ("Pedal_Shape1_Play/13", "Pedal_Shape1_Stop");
		Assert.False (wheel.pedalBtn1Shape.activeSelf);
		Assert.True (wheel.glowBtn2.activeSelf && Button ("button-2"));

		// 17 seconds is 1020 frames of holding.
		Program.Play ("Shape2_Btn", "Pedal_Shape2_Play/17", "Pedal_Shape2_Stop");
		Assert.False (wheel.pedalBtn2Shape.activeSelf);
		Assert.True (wheel.glowBtn3.activeSelf && Button ("button-3Final"));

		Program.Play ("Shape3_Final_Btn");
		Assert.True (wheel.finalshape.activeSelf && wheel.pedalBtn3Shape.activeSelf);
		Program.Play ("Pedal_Shape3_Play/17", "Pedal_Shape3_Stop");
		Assert.False (wheel.pedalBtn3Shape.activeSelf);
		// A made-up Animator starts off, so this being on means a script switched final_demo's
		// animation on.
		Assert.True (GameObject.Find ("final_demo").GetComponent<Animator> ().enabled);
		Near (-1.97f, -2.3f, At ("next-button").localPosition);

		Program.Play ("next");
		Next (10);
	}

	[Fact]
	public void KilnMachineAndTheWell () {
		Program.Play ("Scene=3", "Scene8");
		Scene8 kiln = Script<Scene8> ();
		Assert.Equal (DorbeVan.TeldetixAdPostion.right, DorbeVan.banner);
		Near (-0.16f, 0f, At ("Character move").localPosition);
		Near (0f, 1.97f, At ("up Machine").localPosition);
		Assert.True (kiln.Glow_Btn.activeSelf && Button ("off Btn"));

		// The same message is sent five times and the assertions after each press differ, so each
		// press moves the machine one step on, each played until idle.
		Program.Play ("Machine_On_Btn");
		Assert.False (kiln.shapeinhand.activeSelf);
		Assert.True (kiln.shapeinmachine.activeSelf);
		Near (7.09f, 0f, At ("Character move").localPosition);
		Program.Play ("Machine_On_Btn");
		Assert.Equal (59f, At ("pin 1").localEulerAngles.z, 3);
		Program.Play ("Machine_On_Btn");
		Near (-0.16f, 0f, At ("Character move trey").localPosition);
		Program.Play ("Machine_On_Btn");
		Assert.False (kiln.shapeinmachine.activeSelf);
		Assert.True (kiln.shapeintrey.activeSelf);
		Program.Play ("Machine_On_Btn");
		Assert.Equal (-30f, At ("rightm").localEulerAngles.z, 3);
		Assert.Equal (30f, At ("leftm").localEulerAngles.z, 3);
		Assert.True (kiln.Hand.activeSelf && Button ("handle animation"));
		// A sixth press starts nothing more.
		Program.Play ("Machine_On_Btn");
		Assert.True (kiln.on_Btn.activeSelf && Button ("handle animation"));
		Assert.False (kiln.Glow_Btn.activeSelf || Button ("off Btn"));

		Program.Play ("Well_Handle");
		Assert.False (kiln.Hand.activeSelf);
		Assert.Equal (1.41f, At ("buket").localPosition.y, 3);
		Assert.Equal (1.627f, At ("ropeanimation").localPosition.y, 3);
		// Object's bool conversion is false for null and for a destroyed component, so this
		// asserts that a live Drag comes back.
		Assert.True (GameObject.Find ("buket").GetComponent<Drag> ());
		Assert.True (kiln.Hand2.activeSelf);

		// The drag step puts the pointer at screen pixel (1100, 600) and sends OnMouseDown,
		// OnMouseDrag and OnMouseUp to buket; Drag maps the pointer through the camera as x =
		// (1100 − 750) / 100 = 3.5 and y = (600 − 500) / 100 = 1.0, keeping buket's depth.
		Program.Play ("drag:buket:1100:600");
		Near (3.5f, 1.0f, At ("buket").position);
		Program.Play ("next");
		Next (14);
	}

	[Fact]
	public void TeapotCapThenSketch () {
		Program.Play ("Scene=3", "Scene9TeaPot", "Machine_Play_Btnn");
		Scene9TeaPot teapot = Script<Scene9TeaPot> ();
		Assert.Equal (DorbeVan.TeldetixAdPostion.Bottom, DorbeVan.banner);
		Assert.Equal (2.55f, At ("machine'").localPosition.y, 3);
		Assert.True (teapot.CapGlowBtn.activeSelf && Button ("off cap"));

		Program.Play ("Off_BtnCap");
		Assert.True (teapot.teapotCap.activeSelf && teapot.BtnGlow.activeSelf && teapot.OffBtn.activeSelf && Button ("off"));
		Assert.Equal (6.12f, At ("machine'").localPosition.y, 3);

		Program.Play ("Machine_Play_Btnn");
		Assert.Equal (91, GameObject.Find ("cap (1)").GetComponent<SpriteRenderer> ().sortingOrder);
		Near (0f, 0f, At ("Sketch Grid Buttond").localPosition);
		// A third press starts nothing: the machine stays up.
		Program.Play ("Machine_Play_Btnn");
		Assert.Equal (6.12f, At ("machine'").localPosition.y, 3);
		Assert.True (teapot.OnBtn.activeSelf);

		Program.Play ("Sketch_5_Display");
		// The chosen sketch is stored under Sketch, from where the tests below see it carried into
		// later scenes.
		Assert.Equal (5, PlayerPrefs.GetInt ("Sketch"));
		Program.Play ("next");
		Next (17);
	}

	// The sketch and the ribbon are carried from scene to scene in PlayerPrefs: start with none.
	static void Unchosen () {
		// Setting 0 rather than removing the key works, because GetInt gives 0 for a missing key
		// too; each SetInt also writes a trace line.
		PlayerPrefs.SetInt ("Sketch", 0);
		PlayerPrefs.SetInt ("Ribbon", 0);
	}

	[Fact]
	public void BoxFoldedAndRibbonTied () {
		Unchosen ();
		// One Play goes through two scenes: Load removes every object of the sketch scene, so the
		// sketch 4 chosen there reaches Scene10Ribbon only through PlayerPrefs.
		Program.Play ("Scene=2", "Scene9Sketch", "Machine_Play_Btn", "Sketch_4_Display", "Scene10Ribbon");
		Scene10Ribbon box = Script<Scene10Ribbon> ();
		Assert.Equal (DorbeVan.TeldetixAdPostion.BottomLeft, DorbeVan.banner);
		Assert.True (box.Sketch_4_onShape.activeSelf);
		Assert.False (box.Sketch_1_onShape.activeSelf || box.Sketch_2_onShape.activeSelf || box.Sketch_3_onShape.activeSelf || box.Sketch_5_onShape.activeSelf);

		Program.Play ("Piece1_Box", "Piece2_Box", "Piece3_Box", "Piece4_Box");
		Near (2.197f, -0.791f, At ("box 1").localPosition);
		Near (3.912f, -0.723f, At ("box 2").localPosition);
		Near (3.021f, -0.681f, At ("box 3").localPosition);
		Near (3.52f, -1.14f, At ("box 4").localPosition);
		Assert.Equal (3.22f, At ("box-ribbon (1)").localPosition.x, 3);
		// A made-up BoxCollider starts off, so the collider being on means a script enabled it.
		Assert.True (GameObject.Find ("box-ribbon (1)").GetComponent<BoxCollider> ().enabled);

		Program.Play ("Ribbon_Machine_Down");
		Assert.False (box.glowribbonmachine.activeSelf);
		Near (0f, 0f, At ("Ribbon Grid Buttond").localPosition);
		Assert.True (new[] { "1r", "2r", "3r", "4r", "5r" }.All (Button));

		Program.Play ("Ribbon_2_Display");
		Assert.True (box.Ribbon_2_onBox.activeSelf && box.tittle.activeSelf);
		Assert.False (box.Ribbon_1_onBox.activeSelf || box.Ribbon_3_onBox.activeSelf || box.Ribbon_4_onBox.activeSelf || box.Ribbon_5_onBox.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("Ribbon"));
		Assert.False (Button ("2r"));
		Near (1f, -2.41f, At ("next-button").localPosition);
		Program.Play ("next");
		Next (19);
	}

	[Fact]
	public void TruckDeliversTheBox () {
		Unchosen ();
		// The same chain for the ribbon: ribbon 2 is chosen in Scene10Ribbon and must show in
		// Scene11.
		Program.Play ("Scene=1", "Scene10Ribbon", "Ribbon_Machine_Down", "Ribbon_2_Display", "Scene11");
		Scene11 delivery = Script<Scene11> ();
		Assert.Equal (DorbeVan.TeldetixAdPostion.TopCenter, DorbeVan.banner);
		Assert.True (delivery.Ribbon_2_onBox.activeSelf);
		Assert.False (delivery.Ribbon_1_onBox.activeSelf || delivery.Ribbon_3_onBox.activeSelf || delivery.Ribbon_4_onBox.activeSelf || delivery.Ribbon_5_onBox.activeSelf);

		Program.Play ("truckMove");
		Assert.False (delivery.truckbtn.activeSelf);
		Near (2.5f, 0f, At ("truckItems").localPosition);
		Near (3.6f, -2.01f, At ("next-button").localPosition);
		Program.Play ("next");
		Next (21);
	}

	[Fact]
	public void Unboxing () {
		Unchosen ();
		// One Play through three scenes stores sketch 3 and ribbon 4 on the way, and Scene12 must
		// show exactly those.
		Program.Play ("Scene=1", "Scene9Sketch", "Machine_Play_Btn", "Sketch_3_Display", "Scene10Ribbon", "Ribbon_Machine_Down", "Ribbon_4_Display", "Scene12");
		Scene12 unboxing = Script<Scene12> ();
		GameObject[] sketches = { unboxing.Sketch_1_onShape, unboxing.Sketch_2_onShape, unboxing.Sketch_3_onShape, unboxing.Sketch_4_onShape, unboxing.Sketch_5_onShape };
		GameObject[] ribbons = { unboxing.Ribbon_1_onBox, unboxing.Ribbon_2_onBox, unboxing.Ribbon_3_onBox, unboxing.Ribbon_4_onBox, unboxing.Ribbon_5_onBox };
		// Assert.Equal compares the expected array with the Select result item by item, so exactly
		// the third sketch is shown and the other four hidden.
		Assert.Equal (new[] { false, false, true, false, false }, sketches.Select (sketch => sketch.activeSelf));
		Assert.Equal (new[] { false, false, false, true, false }, ribbons.Select (ribbon => ribbon.activeSelf));

		Program.Play ("ribbon_Deactive");
		// Every ribbon, shown or not, must be at sorting order -1 with its button switched off.
		Assert.True (ribbons.All (ribbon => ribbon.GetComponent<SpriteRenderer> ().sortingOrder == -1 && !ribbon.GetComponent<tk2dButton> ().enabled));
		Assert.False (unboxing.yellowribbon.activeSelf);
		Assert.True (Button ("closebox1"));

		Program.Play ("Close_Box1", "Close_Box2", "Close_Box3", "Close_Box4");
		Near (1.46f, -0.86f, At ("closebox1").localPosition);
		Near (4.59f, -0.56f, At ("closebox2").localPosition);
		Assert.Equal (12.54f, At ("closebox2").localEulerAngles.z, 3);
		Near (2.8f, -0.53f, At ("closebox3").localPosition);
		Near (4f, -1.29f, At ("closebox4").localPosition);
		Assert.Equal (0.51f, At ("Shapes").localPosition.y, 3);
		Assert.Equal (2.52f, At ("Character move").localPosition.x, 3);
		Assert.True (GameObject.Find ("Shapes").GetComponent<BoxCollider> ().enabled);
		Assert.True (unboxing.handpotdrag.activeSelf);
		Program.Play ("next");
		Next (0);
	}

	[Fact]
	public void PotReachesTheHands () {
		// Something other than the pot entering the hands' trigger does nothing.
		Program.Play ("Scene12Collider", "enter:Ball");
		Scene12Collider hands = Script<Scene12Collider> ();
		Assert.False (hands.hand2potdrag.activeSelf || hands.PotCollider.activeSelf);
		// Shapes starts with no parent; the trigger below gives it one.
		Assert.Null (At ("Shapes").parent);

		Program.Play ("enter:Shapes");
		Assert.False (hands.handpotdrag.activeSelf);
		Near (-1.26f, 1.6f, At ("Shapes").localPosition);
		Assert.Equal ("colliderforpotposition", At ("Shapes").parent.name);
		Assert.Equal (1.46f, At ("Character move").localPosition.x, 3);
		Assert.True (hands.hand2potdrag.activeSelf && hands.PotCollider.activeSelf);
		Assert.True (GameObject.Find ("Shapes").GetComponent<Drag> ());

		Program.Play ("drag:Shapes:900:600");
		// Drag sets the world position and the Transform setter stores it minus the parent's
		// position, so Shapes reads back (900 − 750) / 100 = 1.5 and (600 − 500) / 100 = 1.0
		// wherever its parent is.
		Near (1.5f, 1.0f, At ("Shapes").position);
	}

	[Fact]
	public void PotSetDownForTheBandParade () {
		Program.Play ("ScenetwelvesecondPotDrag");
		// Held before the trigger: once destroyed it leaves World.objects, and Find would then
		// make a new blank of that name, so only this reference can show the destruction.
		GameObject background = GameObject.Find ("b.g27 (1)");
		Program.Play ("enter:Shapes");
		Assert.False (Script<ScenetwelvesecondPotDrag> ().hand2potdrag.activeSelf);
		Near (0.52f, -0.07f, At ("Shapes").localPosition);
		Near (0.4763037f, 0.5179774f, At ("Shapes").localScale);
		Assert.Equal (-6f, At ("Character move").localPosition.x, 3);
		// Object's bool conversion is false once Destroy has marked it destroyed, though the
		// reference is still held.
		Assert.False (background);
		Assert.True (GameObject.Find ("Band-2").GetComponent<AudioSource> ().playing);
		Near (2.73f, -2.3f, At ("next-button").localPosition);
	}

	[Fact]
	public void RewardedVideoUnlocksTheLevel () {
		// Cleared first, since PlayerPrefs outlives tests and an earlier reward would unlock the
		// level at Start.
		PlayerPrefs.SetInt ("RewardedButtonGameObject", 0);
		// OnMouseDown is sent as a plain message to the script's object; no video is ready, so the
		// tap is expected only to open the pop-up.
		Program.Play ("RewardedButtonGameObject", "OnMouseDown");
		RewardedButtonGameObject button = Script<RewardedButtonGameObject> ();
		Assert.Same (button.lockIcon, button.videoIcon.GetComponent<SpriteRenderer> ().sprite);
		// The expected colour divides bytes by 255f, as Color32's conversion does, so equal
		// channels compare exactly.
		Assert.Equal (new Color (60 / 255f, 50 / 255f, 50 / 255f, 1f), button.GetComponent<SpriteRenderer> ().color);
		Animator popUp = button.RewardedPopUp.GetComponent<Animator> ();
		Assert.True (popUp.enabled);
		Assert.Equal ("RewardedPop", popUp.state);
		Assert.Equal (0, PlayerPrefs.GetInt ("RewardedButtonGameObject"));

		// Only a test's own call makes a video ready. Skipped, or failed to show, it rewards nothing.
		try {
			// No video is ever ready unless set here; Show then hands the chosen result to the
			// script's callback.
			Advertisement.ready = true;
			foreach (ShowResult ending in new[] { ShowResult.Skipped, ShowResult.Failed }) {
				Advertisement.result = ending;
				Program.Play ("RewardedButtonGameObject", "OnMouseDown");
				// After a skipped or failed video the script is still alive and nothing is stored.
				Assert.True (Script<RewardedButtonGameObject> ());
				Assert.Equal (0, PlayerPrefs.GetInt ("RewardedButtonGameObject"));
			}
			Advertisement.result = ShowResult.Finished;
			Program.Play ("RewardedButtonGameObject");
			button = Script<RewardedButtonGameObject> ();
			// The icon is taken before the tap so that its destruction can be checked afterwards.
			GameObject icon = button.videoIcon;
			Program.Play ("OnMouseDown");
			Assert.Equal (1, PlayerPrefs.GetInt ("RewardedButtonGameObject"));
			Assert.False (button);
			Assert.False (icon);
			// Component.Remove keeps gameObject, so GetComponent on the destroyed script still
			// reaches its object.
			Assert.True (button.GetComponent<BoxCollider> ().enabled && button.GetComponent<tk2dButton> ().enabled);
		} finally {
			// Put back in finally, so a failed assertion cannot leave a ready video for later
			// tests.
			Advertisement.ready = false;
			Advertisement.result = ShowResult.Failed;
		}

		// The reward holds: loaded again, with no video ready, it unlocks at Start.
		Program.Play ("RewardedButtonGameObject");
		button = Script<RewardedButtonGameObject> ();
		Assert.False (button);
		Assert.True (button.GetComponent<BoxCollider> ().enabled && button.GetComponent<tk2dButton> ().enabled);
		PlayerPrefs.SetInt ("RewardedButtonGameObject", 0);
	}

	[Fact]
	public void ExitPopUpLeavesTheGame () {
		// Values right after a scene are assigned before its first frame; Assign splits at the
		// first equals sign only, so the one inside each link stays in the value.
		Program.Play ("ExitPopUp", "RateUs_Android=market://details?id=pottery", "MoreFun_Android=market://search?q=kids");
		ExitPopUp exit = Script<ExitPopUp> ();
		GameObject[] page = { exit.playOfMainPage, exit.rateOfMainPage, exit.moreFunOfMainPage };
		Assert.False (exit.ExitPopBg.activeSelf);

		Program.Play ("Escape");
		Assert.True (exit.ExitPopBg.activeSelf);
		Assert.Contains (exit.ExitPopBg.GetComponent<Image> ().color, exit.arrayOfColors);
		Assert.DoesNotContain (page, shown => shown.activeSelf);

		Program.Play ("NoButton");
		// Assert.Same checks it is the very clip instance the AudioSource last played.
		Assert.Same (exit.buttonClickSound, exit.buttonAudioSource.lastShot);
		Assert.False (exit.ExitPopBg.activeSelf);
		Assert.Equal (Color.white, exit.ExitPopBg.GetComponent<Image> ().color);
		Assert.All (page, shown => Assert.True (shown.activeSelf));

		Program.Play ("rateButton", "moreFunButton");
		// Application.opened keeps every link of the run, so only the last two belong to these
		// taps.
		Assert.Equal (new[] { "market://details?id=pottery", "market://search?q=kids" }, Application.opened.Skip (Application.opened.Count - 2));
		// On an iPhone the same buttons open the iOS links.
		try {
			// The setter is internal, so only test code changes the platform; finally puts back
			// Android.
			Application.platform = RuntimePlatform.IPhonePlayer;
			Program.Play ("RateUs_iOS=itms-apps://rate", "MoreFun_iOS=itms-apps://more", "rateButton", "moreFunButton");
			Assert.Equal (new[] { "itms-apps://rate", "itms-apps://more" }, Application.opened.Skip (Application.opened.Count - 2));
		} finally {
			Application.platform = RuntimePlatform.Android;
		}

		// Yes quits: nothing after it is played.
		Program.Play ("Escape", "YesButton", "NoButton");
		Assert.True (World.quit);
		Assert.True (exit.ExitPopBg.activeSelf);

		// With no play button on the page, the others still hide.
		Program.Play ("ExitPopUp", "playOfMainPage=", "Escape", "NoButton", "Escape");
		exit = Script<ExitPopUp> ();
		Assert.Null (exit.playOfMainPage);
		Assert.True (exit.ExitPopBg.activeSelf);
		Assert.False (exit.rateOfMainPage.activeSelf || exit.moreFunOfMainPage.activeSelf);
	}

	[Fact]
	public void EndingScene () {
		Program.Play ("last_scene_script");
		Near (0f, 4.71f, At ("text").localPosition);
		Assert.True (GameObject.Find ("text_sound").GetComponent<AudioSource> ().playing && GameObject.Find ("Band-2").GetComponent<AudioSource> ().playing);
		Near (-22.75f, 0f, At ("characters").localPosition);

		Program.Play ("next_button_come");
		Assert.True (GameObject.Find ("Spiral").GetComponent<ParticleSystem> ().playing && GameObject.Find ("Gud").GetComponent<ParticleSystem> ().playing);
		Near (368f, -47f, At ("next").localPosition);
		// Its body is empty: it goes nowhere.
		Program.Play ("gotonext");
		// Load records every scene, so an unchanged last entry shows gotonext loaded nothing.
		Assert.Equal ("last_scene_script", World.loaded.Last ());
	}

	[Fact]
	public void JewelleryThreading () {
		// Each name=value before the scene goes to a public field of that name on the script still
		// loaded, else on GameManager.Instance, int fields parsed; then thread_hook_script loads.
		Program.Play ("selected_jewlery=1", "selected_braslet=1", "selected_neclus=0", "store_material=1", "thread_hook_script");
		thread_hook_script hook = Script<thread_hook_script> ();
		Assert.True (hook.select_jewllery_stand[1].activeSelf && hook.b_selected[1].activeSelf && hook.n_selected[0].activeSelf && hook.b1_gold_silver_stand[1].activeSelf);
		Near (0.16f, -0.85f, At ("stands").localPosition);
		Transform canvas = At ("Canvas");
		// Transform.Find gives a hidden blank child for a name Canvas lacks, so an active child
		// means a script showed it.
		Assert.True (canvas.Find ("hook_button").gameObject.activeSelf);
		Assert.True (hook.b_h_gold_silver[1].GetComponent<SpriteRenderer> ().enabled);

		Program.Play ("h_t_button");
		Assert.False (canvas.Find ("hook_button").gameObject.activeSelf);
		Near (3.51f, 2.6f, At ("h_t_machine").localPosition);
		Assert.True (canvas.Find ("on").gameObject.activeSelf);
		Assert.True (GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled);
		Assert.False (GameObject.Find ("on_png").GetComponent<SpriteRenderer> ().enabled);

		Program.Play ("machine");
		Near (-5.59f, 2.6f, At ("h_t_machine").localPosition);
		Near (0.16f, 5.81f, At ("stands").localPosition);
		Near (368f, -47f, At ("next").localPosition);
		AudioSource click = GameObject.Find ("Clik_1").GetComponent<AudioSource> ();
		// Stopped here so the check after gotonext sees a new Play rather than an earlier one.
		click.Stop ();
		Program.Play ("gotonext");
		Assert.True (click.playing);

		// A necklace: the needle works it, lower down.
		Program.Play ("selected_jewlery=2", "selected_braslet=0", "selected_neclus=2", "store_material=0", "thread_hook_script", "h_t_button");
		Assert.True (Script<thread_hook_script> ().n2_gold_silver_stand[0].activeSelf);
		// No object named needle exists until the machine is pressed; afterwards one exists with
		// an Animator.
		Assert.DoesNotContain (World.objects, go => go.name == "needle");
		Program.Play ("machine");
		Assert.Contains (World.objects, go => go.name == "needle" && go.components.OfType<Animator> ().Any ());
		Near (-5.59f, 2.77f, At ("h_t_machine").localPosition);

		// Nothing chosen: the hook does not move.
		Program.Play ("selected_jewlery=0", "selected_braslet=0", "selected_neclus=0", "thread_hook_script", "h_t_button");
		Near (0f, 0f, At ("h_t_machine").localPosition);
	}

	// The branches the jobs leave out: every chosen path's next scene, and the other bracelet and necklace.
	[Fact]
	public void EveryChoiceLeadsOnToItsOwnScene () {
		string[] scenes = { "Scene7", "Scene8", "Scene10Ribbon", "Scene11" };
		// Row s is scenes[s] and column path − 1: Scene10Ribbon on path 2 is next[2, 1] = 19, the
		// index BoxFoldedAndRibbonTied sees.
		int[,] next = { { 9, 10, 11 }, { 12, 13, 14 }, { 18, 19, 20 }, { 21, 22, 23 } };
		for (int s = 0; s < scenes.Length; s++)
			for (int path = 1; path <= 3; path++) {
				// Each round loads the scene afresh, so Load clears the previous round's objects
				// and coroutines first.
				Program.Play ("Scene=" + path, scenes[s], "next");
				Next (next[s, path - 1]);
			}

		// Bracelet 2 ends the hook at height 2.6, like bracelet 1; necklace 1 below ends at 2.9,
		// where necklace 2 ended at 2.77.
		Program.Play ("selected_jewlery=1", "selected_braslet=2", "selected_neclus=0", "store_material=0", "thread_hook_script", "h_t_button", "machine");
		Assert.True (Script<thread_hook_script> ().b2_gold_silver_stand[0].activeSelf);
		Near (-5.59f, 2.6f, At ("h_t_machine").localPosition);
		Program.Play ("selected_jewlery=2", "selected_braslet=0", "selected_neclus=1", "store_material=1", "thread_hook_script", "h_t_button", "machine");
		Assert.True (Script<thread_hook_script> ().n1_gold_silver_stand[1].activeSelf);
		Near (-5.59f, 2.9f, At ("h_t_machine").localPosition);
	}
}
