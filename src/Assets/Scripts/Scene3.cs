/*
 * Drives a fixed, button-led animation sequence for one scene, started by Unity's Start and
 * advanced by button callbacks. Each of the three handlers disables its own button, counts its
 * presses and starts the coroutine for that press number. Each coroutine plays tweens, sounds and
 * particles, then lights the next glow prompt and enables the next button. Only the coroutines
 * pass control on, so the order they encode is right, up, down, up, right, down, up, right, down.
 * The last step brings in a button whose next() callback loads the loading scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Almost every step looks up scene objects by name with GameObject.Find, which only finds active
/// objects. Renaming or deactivating any of them makes the GetComponent or tween call that follows
/// fail at that point.
/// </summary>
public class Scene3 : MonoBehaviour {
	
	/// <summary>
	/// Each plain glow is switched on when its button becomes pressable and switched off once the
	/// press's coroutine begins.
	/// </summary>
	public GameObject rightglow;
	public GameObject leftglow;
	public GameObject upglow;
	public GameObject downglow;
	/// <summary>
	/// Each "1" glow is lit while a coroutine started by its direction's button is running, and
	/// cleared before the next prompt appears.
	/// </summary>
	public GameObject right1glow;
	public GameObject left1glow;
	public GameObject up1glow;
	public GameObject down1glow;
	/// <summary>
	/// Right_Crane1 activates the first two of these and Right_Crane2 the last two, each at the
	/// same moment as its matching mud object below is deactivated.
	/// </summary>
	public GameObject mud1bg;
	public GameObject mud2bg;
	public GameObject mud3bg;
	public GameObject mud4bg;
	/// <summary>
	/// Deactivated in pairs as their mudNbg counterparts are activated, so that the swap reads as a
	/// single change on screen.
	/// </summary>
	public GameObject mud1;
	public GameObject mud2;
	public GameObject mud3;
	public GameObject mud4;
	/// <summary>
	/// Bg_Move enables the Animator on every element, so each entry needs an Animator component or
	/// that loop throws.
	/// </summary>
	public GameObject[] bolt;
	/// <summary>
	/// The press counters start at zero. The value after the increment picks step 1, 2 or 3, and
	/// any higher value starts nothing.
	/// </summary>
	private int right;
	private int left;
	private int up;
	private int down;
	// Use this for initialization
	void Start () {
		// Forces a 15:10 (1.5) camera aspect ratio regardless of the window shape.
		Camera.main.aspect = (15f / 10f);
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		// The intro runs as a coroutine so its waits do not block Start.
		StartCoroutine(Start_Action());
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		  // Escape leaves the scene at any point, even while a coroutine is mid-sequence.
		  UnityEngine.SceneManagement.SceneManager.LoadScene("selection2");
		}
		
	}

	/// <summary>
	/// Slides the truck group in over 2.0 s with its tyres spinning, then stops the audio and tyres
	/// and hands the first prompt to the right button.
	/// </summary>
	IEnumerator Start_Action()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("trucks").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("truckitems"),iTween.Hash("x",-4.11f,"time",2.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		// A looping RotateBy never ends by itself, so the tyres keep turning until the iTween.Stop
		// calls below.
		iTween.RotateBy(GameObject.Find("tyre"),iTween.Hash("z",-90f, "speed",100f, "easetype",iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(GameObject.Find("tyre (1)"),iTween.Hash("z",-90f, "speed",100f, "easetype",iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));
		// 2.1 s covers the 2.0 s move plus a small margin, so the truck has arrived before the
		// tyres stop.
		yield return new WaitForSeconds(2.1f);
		GameObject.Find("trucks").GetComponent<AudioSource>().Stop();
		iTween.Stop(GameObject.Find("tyre"));
		iTween.Stop(GameObject.Find("tyre (1)"));
		yield return new WaitForSeconds(0.2f);
		rightglow.SetActive(true);
		// This is the first point in the shown code where a button is enabled. From here each
		// coroutine enables exactly the next one.
		GameObject.Find("right").GetComponent<tk2dButton>().enabled = true;
	}

	/// <summary>
	/// This is the right button's callback. Its first press runs Bg_Move, its second Right_Crane1
	/// and its third Right_Crane2.
	/// </summary>
	public void Right_Btn()
	{
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		// The button is disabled at once, before the coroutine's first 0.1 s wait, so a quick
		// second tap cannot bump the counter and start another step.
		GameObject.Find("right").GetComponent<tk2dButton>().enabled = false;
		// For example, if right was 1 it becomes 2 here, and only the right == 2 branch fires,
		// starting Right_Crane1.
		right++;
		if (right == 1)
		{
		    StartCoroutine(Bg_Move());
		}
		if (right == 2)
		{
		    StartCoroutine(Right_Crane1());
		}
		if (right == 3)
		{
		    StartCoroutine(Right_Crane2());
		}
	}
	
	/// <summary>
	/// This is the up button's callback. Its presses 1 to 3 map to Up_Crane1, Up_Crane2 and
	/// Up_Crane3, with the same immediate disable as Right_Btn.
	/// </summary>
	public void Up_Btn()
	{
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("up").GetComponent<tk2dButton>().enabled = false;
		up++;
		if (up == 1)
		{
		    StartCoroutine(Up_Crane1());
		}
		if (up == 2)
		{
		    StartCoroutine(Up_Crane2());
		}
		if (up == 3)
		{
		    StartCoroutine(Up_Crane3());
		}
	}
	
	/// <summary>
	/// This is the down button's callback. Its presses 1 to 3 map to Down_Crane1, Down_Crane2 and
	/// Down_Crane3. Down_Crane3 enables no button, so no fourth press is offered.
	/// </summary>
	public void Down_Btn()
	{
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("down").GetComponent<tk2dButton>().enabled = false;
		down++;
		if (down == 1)
		{
		    StartCoroutine(Down_Crane1());
		}
		if (down == 2)
		{
		    StartCoroutine(Down_Crane2());
		}
		if (down == 3)
		{
		    StartCoroutine(Down_Crane3());
		}
	}
	
	// SCENE 3
	
	IEnumerator Bg_Move()
	{
		// This is the first right-button step. It moves the "bg" object 4.11 left over 3 s while
		// the tyres spin, then passes control to the up button.
		yield return new WaitForSeconds(0.1f);
		// The pingPong loop type keeps "staring" swinging back and forth for the rest of the
		// scene, because nothing here stops it.
		iTween.RotateTo(GameObject.Find("staring"),iTween.Hash("z",180f,"time",2.0f,"easetype",iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.pingPong));
		rightglow.SetActive(false);
		right1glow.SetActive(true);
		GameObject.Find("right").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		// Enabling each bolt Animator starts its clip from here on.
		foreach (GameObject go in bolt)
		{
			go.GetComponent<Animator>().enabled = true;
		}
		GameObject.Find("trucks").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",-4.11f,"time",3.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateBy(GameObject.Find("tyre"),iTween.Hash("z",-90f, "speed",100f, "easetype",iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));
		iTween.RotateBy(GameObject.Find("tyre (1)"),iTween.Hash("z",-90f, "speed",100f, "easetype",iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));
		// 3.1 s outlasts the 3.0 s background move, so the tyres and truck sound stop only after
		// it ends.
		yield return new WaitForSeconds(3.1f);
		iTween.Stop(GameObject.Find("tyre"));
		iTween.Stop(GameObject.Find("tyre (1)"));
		GameObject.Find("trucks").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(0.1f);
		right1glow.SetActive(false);
		upglow.SetActive(true);
		GameObject.Find("up").GetComponent<tk2dButton>().enabled = true;
	}
	
	/// <summary>
	/// Turns the up handle to 180, then rotates "liver" to z 0 while the "ms" sound plays, then
	/// returns the handle to 90 and enables the down button.
	/// </summary>
	IEnumerator Up_Crane1()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("handles").GetComponent<AudioSource>().Play();
		upglow.SetActive(false);
		up1glow.SetActive(true);
		GameObject.Find("up").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("up"),iTween.Hash("z",180f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		// The 1.1 s wait cuts in before the handle's 1.5 s turn finishes, so the liver motion
		// overlaps the end of the handle animation.
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("handles").GetComponent<AudioSource>().Stop();
		GameObject.Find("ms").GetComponent<AudioSource>().Play();
		iTween.RotateTo(GameObject.Find("liver"),iTween.Hash("z",0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.6f);
		GameObject.Find("ms").GetComponent<AudioSource>().Stop();
		// The return to 90 is started without waiting for it, so the down button is already usable
		// while the handle is still turning.
		iTween.RotateTo(GameObject.Find("up"),iTween.Hash("z",90f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		up1glow.SetActive(false);
		downglow.SetActive(true);
		GameObject.Find("down").GetComponent<tk2dButton>().enabled = true;
	}
	
	/// <summary>
	/// This is the first down step. It turns the down handle, lowers "liver" to local y -0.83, then
	/// re-enables the up button.
	/// </summary>
	IEnumerator Down_Crane1()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("handles").GetComponent<AudioSource>().Play();
		down1glow.SetActive(true);
		downglow.SetActive(false);
		GameObject.Find("down").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("down"),iTween.Hash("z",0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("handles").GetComponent<AudioSource>().Stop();
		GameObject.Find("ms").GetComponent<AudioSource>().Play();
		// Later down steps move liver to this same y, so each one leaves it in the same lowered
		// spot.
		iTween.MoveTo(GameObject.Find("liver"),iTween.Hash("y",-0.83f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.6f);
		GameObject.Find("ms").GetComponent<AudioSource>().Stop();
		iTween.RotateTo(GameObject.Find("down"),iTween.Hash("z",90f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.1f);
		down1glow.SetActive(false);
		upglow.SetActive(true);
		GameObject.Find("up").GetComponent<tk2dButton>().enabled = true;
	}
	
	/// <summary>
	/// Raises "liver" to y 0.3, and halfway through the lift starts the mud particles and the first
	/// pair of hill Animators, then hands off to the right button for Right_Crane1.
	/// </summary>
	IEnumerator Up_Crane2()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("handles").GetComponent<AudioSource>().Play();
		up1glow.SetActive(true);
		upglow.SetActive(false);
		GameObject.Find("up").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("up"),iTween.Hash("z",180f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("handles").GetComponent<AudioSource>().Stop();
		GameObject.Find("ms").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("liver"),iTween.Hash("y",0.3f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		// Half a second into the 1.5 s lift, the mud burst and hill animations begin while the
		// lift is still running.
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("mudp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hill-1").GetComponent<Animator>().enabled = true;
		GameObject.Find("hill-1 (1)").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("ms").GetComponent<AudioSource>().Stop();
		iTween.RotateTo(GameObject.Find("up"),iTween.Hash("z",90f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		up1glow.SetActive(false);
		rightglow.SetActive(true);
		GameObject.Find("right").GetComponent<tk2dButton>().enabled = true;
	}
	
	/// <summary>
	/// This step tips "front", then carries hill-1 and hill-1 (1) along a fixed path and swaps mud1
	/// and mud2 for their bg versions. It must run after Up_Crane2 has enabled those hills'
	/// Animators.
	/// </summary>
	IEnumerator Right_Crane1()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("handles").GetComponent<AudioSource>().Play();
		right1glow.SetActive(true);
		rightglow.SetActive(false);
		GameObject.Find("right").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		iTween.RotateTo(GameObject.Find("right"),iTween.Hash("z",0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("ms").GetComponent<AudioSource>().Play();
		GameObject.Find("handles").GetComponent<AudioSource>().Stop();
		// "front" tips to -79.2 here, and the next down step, Down_Crane2, rotates it back to 0.
		iTween.RotateTo(GameObject.Find("front"),iTween.Hash("z",-79.2f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.6f);
		GameObject.Find("ms").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("cons").GetComponent<AudioSource>().Play();
		// Each hill is tilted and snapped to the start point in 0.1 s, which is nearly instant,
		// before its visible slide begins.
		iTween.RotateTo(GameObject.Find("hill-1"),iTween.Hash("z",-18.09f,"time",0.1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("hill-1 (1)"),iTween.Hash("z",-18.09f,"time",0.1f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find("hill-1"),iTween.Hash("x",-10.644f,"y",-0.995f,"time",0.1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("hill-1 (1)"),iTween.Hash("x",-10.644f,"y",-0.995f,"time",0.1f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.3f);
		// The two hills share one target but take 1.5 s and 2.0 s, so hill-1 (1) arrives half a
		// second behind hill-1.
		iTween.MoveTo(GameObject.Find("hill-1"),iTween.Hash("x",-7.580f,"y",-1.920f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("hill-1 (1)"),iTween.Hash("x",-7.580f,"y",-1.920f,"time",2.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.5f);
		// hill-1 tilts as soon as its 1.5 s move ends. The 0.5 s wait after it lines up with the
		// 2.0 s arrival of hill-1 (1), which then gets its own tilt and drop.
		iTween.RotateTo(GameObject.Find("hill-1"),iTween.Hash("z",30f,"time",0.2f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("hill-1"),iTween.Hash("x",-7.640f,"y",-2.320f,"time",0.3f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("hill-1 (1)"),iTween.Hash("z",30f,"time",0.2f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("hill-1 (1)"),iTween.Hash("x",-6.600f,"y",-1.880f,"time",0.3f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.4f);
		// The bg versions are turned on before the mud versions are turned off, so both mud spots
		// change in one frame.
		mud1bg.SetActive(true);
		mud1.SetActive(false);
		mud2bg.SetActive(true);
		mud2.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("mudp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("cons").GetComponent<AudioSource>().Stop();
		// The right handle returns to 90 over 1.5 s, and the 1.6 s wait lets it finish before the
		// down button is enabled.
		iTween.RotateTo(GameObject.Find("right"),iTween.Hash("z",90f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.6f);
		right1glow.SetActive(false);
		downglow.SetActive(true);
		GameObject.Find("down").GetComponent<tk2dButton>().enabled = true;
	}
	
	/// <summary>
	/// Lowers "liver" and rotates "front" back to 0 at the same time, undoing Right_Crane1's tip,
	/// then enables the up button for its third press.
	/// </summary>
	IEnumerator Down_Crane2()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("handles").GetComponent<AudioSource>().Play();
		downglow.SetActive(false);
		down1glow.SetActive(true);
		GameObject.Find("down").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("down"),iTween.Hash("z",0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("handles").GetComponent<AudioSource>().Stop();
		GameObject.Find("ms").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("liver"),iTween.Hash("y",-0.83f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("front"),iTween.Hash("z",0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.6f);
		GameObject.Find("ms").GetComponent<AudioSource>().Stop();
		iTween.RotateTo(GameObject.Find("down"),iTween.Hash("z",90f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.1f);
		down1glow.SetActive(false);
		upglow.SetActive(true);
		GameObject.Find("up").GetComponent<tk2dButton>().enabled = true;
	}
	
	/// <summary>
	/// This repeats Up_Crane2's timing but starts the Animators on hill-3 and hill-4, which
	/// Right_Crane2 then moves.
	/// </summary>
	IEnumerator Up_Crane3()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("handles").GetComponent<AudioSource>().Play();
		up1glow.SetActive(true);
		upglow.SetActive(false);
		GameObject.Find("up").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("up"),iTween.Hash("z",180f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("handles").GetComponent<AudioSource>().Stop();
		GameObject.Find("ms").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("liver"),iTween.Hash("y",0.3f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("mudp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hill-3").GetComponent<Animator>().enabled = true;
		GameObject.Find("hill-4").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("ms").GetComponent<AudioSource>().Stop();
		iTween.RotateTo(GameObject.Find("up"),iTween.Hash("z",90f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		rightglow.SetActive(true);
		up1glow.SetActive(false);
		GameObject.Find("right").GetComponent<tk2dButton>().enabled = true;
	}
	
	/// <summary>
	/// This mirrors Right_Crane1 for hill-3 and hill-4 and ends by swapping mud3 and mud4. Apart
	/// from the different landing points, one change alters its timing.
	/// </summary>
	IEnumerator Right_Crane2()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("handles").GetComponent<AudioSource>().Play();
		rightglow.SetActive(false);
		right1glow.SetActive(true);
		GameObject.Find("right").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		iTween.RotateTo(GameObject.Find("right"),iTween.Hash("z",0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("handles").GetComponent<AudioSource>().Stop();
		GameObject.Find("ms").GetComponent<AudioSource>().Play();
		iTween.RotateTo(GameObject.Find("front"),iTween.Hash("z",-79.2f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.6f);
		GameObject.Find("ms").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("cons").GetComponent<AudioSource>().Play();
		iTween.RotateTo(GameObject.Find("hill-3"),iTween.Hash("z",-18.09f,"time",0.1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("hill-4"),iTween.Hash("z",-18.09f,"time",0.1f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find("hill-3"),iTween.Hash("x",-10.644f,"y",-0.995f,"time",0.1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("hill-4"),iTween.Hash("x",-10.644f,"y",-0.995f,"time",0.1f,"easetype",iTween.EaseType.linear,"islocal",true));
		// This wait is 0.1 s, where Right_Crane1 waits 0.3 s, so hill-3 and hill-4 begin their
		// slide sooner after the snap.
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find("hill-3"),iTween.Hash("x",-7.580f,"y",-1.920f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("hill-4"),iTween.Hash("x",-7.580f,"y",-1.920f,"time",2.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.5f);
		iTween.RotateTo(GameObject.Find("hill-3"),iTween.Hash("z",30f,"time",0.2f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.5f);
		// The landing points here (-7.570, -2.780) and (-6.530, -2.190) differ from the hill-1
		// pair, which sets where this second pair ends up.
		iTween.MoveTo(GameObject.Find("hill-3"),iTween.Hash("x",-7.570f,"y",-2.780f,"time",0.3f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("hill-4"),iTween.Hash("z",30f,"time",0.2f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("hill-4"),iTween.Hash("x",-6.530f,"y",-2.190f,"time",0.3f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.3f);
		mud3bg.SetActive(true);
		mud3.SetActive(false);
		mud4bg.SetActive(true);
		mud4.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("mudp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("cons").GetComponent<AudioSource>().Stop();
		iTween.RotateTo(GameObject.Find("right"),iTween.Hash("z",90f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.6f);
		right1glow.SetActive(false);
		downglow.SetActive(true);
		GameObject.Find("down").GetComponent<tk2dButton>().enabled = true;
	}
	
	/// <summary>
	/// This is the final down step. It lowers "liver", resets "front", clears the last glow and
	/// enables no button. Instead it bounces in "next-button" and sets it shaking.
	/// </summary>
	IEnumerator Down_Crane3()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("handles").GetComponent<AudioSource>().Play();
		downglow.SetActive(false);
		down1glow.SetActive(true);
		GameObject.Find("down").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("down"),iTween.Hash("z",0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("handles").GetComponent<AudioSource>().Stop();
		GameObject.Find("ms").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("liver"),iTween.Hash("y",-0.83f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("front"),iTween.Hash("z",0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.6f);
		GameObject.Find("ms").GetComponent<AudioSource>().Stop();
		iTween.RotateTo(GameObject.Find("down"),iTween.Hash("z",90f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.1f);
		down1glow.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		
		// The easeInOutBounce move over 1.0 s brings the button in to local (7.75, -0.5), and the
		// 1.1 s wait lets it land before the sound and particles.
		iTween.MoveTo(GameObject.Find("next-button"),iTween.Hash("x",7.75f,"y",-0.5f,"time",1.0f,"easetype",iTween.EaseType.easeInOutBounce,"islocal",true));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("ps").GetComponent<AudioSource>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		// A looping ShakeRotation keeps the button wobbling until the scene is unloaded, because
		// nothing here stops it.
		iTween.ShakeRotation(GameObject.Find("next-button"),iTween.Hash("z",-10f, "time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));
	}
	/// <summary>
	/// This is the callback for "next-button". It plays the click feedback, then leaves the scene.
	/// </summary>
	public void next()
	{
		GameObject.Find("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		// SceneNumber is set before LoadScene, so LoadingScene can read 3 once it loads.
		LoadingScene.SceneNumber = 3;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
	}
}
