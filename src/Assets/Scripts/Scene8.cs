/*
 * Runs a timed scene whose steps advance one press at a time. On start a character walks in and
 * the "up Machine" object lowers. Each press of the machine button raises a counter that picks one
 * of five staged coroutines; these tween the machine, swap which shape sprite is visible and walk
 * characters in or out. Stages one to four disable the "off Btn" tk2dButton when they begin and
 * enable it again when they end, so only one stage runs at a time. Stage five enables the well
 * handle button instead, and the handle raises the bucket and makes it draggable. Objects are
 * mostly found by name with GameObject.Find, which skips inactive objects, so each named object
 * must be active when its line runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class Scene8 : MonoBehaviour {
	
	/// <summary>
	/// One shape shown in three places, and the stages keep one visible at a time: shapeinhand
	/// until stage one, shapeinmachine until stage four, then shapeintrey.
	/// </summary>
	public GameObject shapeinhand, shapeinmachine,shapeintrey;
	/// <summary>
	/// on_Btn is shown while a stage runs and off_Btn while the scene waits. Glow_Btn is shown only
	/// while a press is accepted.
	/// </summary>
	public GameObject on_Btn,off_Btn,Glow_Btn;
	/// <summary>
	/// Count of machine-button presses, starting at 0. Values 1 to 5 each start one stage; higher
	/// values start none.
	/// </summary>
	int MachineBtn;
	/// <summary>
	/// Pointer hints. Hand marks the well handle after stage five, and Hand2 marks the bucket once
	/// it is raised. Both move on a ping-pong tween that never ends on its own.
	/// </summary>
	public GameObject Hand,Hand2;



	// Use this for initialization
	void Start () {
		// Forces a 1.5 width-to-height ratio for the main camera whatever the screen shape.
		Camera.main.aspect=1.5f;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.right);
		// The coroutine first waits 0.1 s, so the sounds and particles below start in this same
		// frame, before the character moves.
		StartCoroutine(Start_Action());
		GameObject.Find ("ps").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hitp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
	}
	
	
	// Update is called once per frame
	void Update () {
		// Escape leaves for "selection2" at any moment, even while a stage coroutine is running.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SceneManager.LoadScene ("selection2");
		}
	}


	/// <summary>
	/// Raises the bucket after the handle is used, then lets the player drag it.
	/// </summary>
	IEnumerator Start_Action1()
	{

		GameObject.Find ("wells").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("ropeanimation").GetComponent<Animator>().enabled = true;
		GameObject.Find ("round rod animation").GetComponent<Animator>().enabled = true;
		GameObject.Find ("handle animation").GetComponent<Animator>().enabled = true;
		// The bucket, the rope's position and the rope's scale all tween over 3.6 s, which matches
		// the wait below, so the animators are switched off just as the tweens end.
		iTween.MoveTo (GameObject.Find ("buket"), iTween.Hash ("y", 1.41f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.MoveTo (GameObject.Find ("ropeanimation"), iTween.Hash ("y", 1.627f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo (GameObject.Find ("ropeanimation"), iTween.Hash ("y", 0.5332673f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (3.6f);
		// The shake loops, so the bucket keeps swaying for the rest of the scene.
		iTween.ShakeRotation (GameObject.Find ("buket"), iTween.Hash ("z", -5f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true,"looptype",iTween.LoopType.loop));
		GameObject.Find ("wells").GetComponent<AudioSource>().Stop();
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hitp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ropeanimation").GetComponent<Animator>().enabled = false;
		GameObject.Find ("round rod animation").GetComponent<Animator>().enabled = false;
		GameObject.Find ("handle animation").GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds (0.1f);
		// Orders 12, 13 and 14 draw the bucket behind the water layer and the water behind the
		// bucket front.
		GameObject.Find ("buket").GetComponent<SpriteRenderer> ().sortingOrder = 12;
		GameObject.Find ("water-layer (1)").GetComponent<SpriteRenderer> ().sortingOrder = 13;
		GameObject.Find ("buket-front").GetComponent<SpriteRenderer> ().sortingOrder = 14;
		yield return new WaitForSeconds (0.1f);
		// Drag is added at runtime. Each call to AddComponent adds one more instance.
		GameObject.Find ("buket").AddComponent<Drag> ().enabled = true;
		yield return new WaitForSeconds (0.1f);
	
		Hand2.SetActive (true);
		iTween.MoveTo (Hand2.gameObject, iTween.Hash ("x", 2.3f, "y", 0.98f,"time", 0.5f,"easetype", iTween.EaseType.linear, "islocal", true, "looptype",iTween.LoopType.pingPong));

	}

	/// <summary>
	/// Intro timeline: 0.1 + 3.6 + 2.7 = 6.4 s before the first press is accepted.
	/// </summary>
	IEnumerator Start_Action()
	{
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("walks").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("Character move"), iTween.Hash ("x", -0.16f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (3.6f);
		GameObject.Find ("walks").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Character move").GetComponent<Animator> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("up Machine"), iTween.Hash ("y", 1.97f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (2.7f);
		// Input is enabled only after the machine has finished lowering.
		GameObject.Find("off Btn").GetComponent<tk2dButton> ().enabled = true;
		Glow_Btn.SetActive (true);
	}

	/// <summary>
	/// Called on each press. For example, the third press makes MachineBtn 3, so only Machineplay3
	/// starts. A sixth press plays only the click, spiral and ps effects.
	/// </summary>
	public void Machine_On_Btn()
	{
		GameObject.Find ("clicks").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ps").GetComponent<AudioSource> ().Play ();
		MachineBtn++;
		if (MachineBtn==1) {
			StartCoroutine (Machineplay1 ());
		}
		if (MachineBtn==2) {
			StartCoroutine (Machineplay2 ());
		}
		if (MachineBtn==3) {
			StartCoroutine (Machineplay3 ());
		}
		if (MachineBtn==4) {
			StartCoroutine (Machineplay4 ());
		}
		if (MachineBtn==5) {
			StartCoroutine (Machineplay5 ());
		}


	}

	/// <summary>
	/// Stage one: the arms close, the shape moves into the machine, the machine rises and the
	/// character walks off. Input returns after about 9.5 s.
	/// </summary>
	IEnumerator Machineplay1()
	{
		
		yield return new WaitForSeconds (0.1f);
		// Disabling the button first blocks further presses until the stage ends.
		GameObject.Find("off Btn").GetComponent<tk2dButton> ().enabled = false;
		off_Btn.SetActive (false);
		on_Btn.SetActive (true);
		Glow_Btn.SetActive (false);
		iTween.RotateTo (GameObject.Find ("rightm"), iTween.Hash ("z", 0f, "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo (GameObject.Find ("leftm"), iTween.Hash ("z", 0f, "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		// Waits exactly as long as the arm rotation before swapping the shape.
		yield return new WaitForSeconds (1.6f);
		shapeinhand.SetActive (false);
		shapeinmachine.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("machine").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("up Machine"), iTween.Hash ("y", 3.3f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (3.6f);
		GameObject.Find ("machine").GetComponent<AudioSource> ().Stop ();
		// Moves the arms to order 27 and the shape in the machine to order 2, so the shape is
		// drawn behind the arms.
		GameObject.Find ("rightm").GetComponent<SpriteRenderer> ().sortingOrder = 27;
		GameObject.Find ("leftm").GetComponent<SpriteRenderer> ().sortingOrder = 27;
		GameObject.Find ("Character move").GetComponent<Animator> ().enabled = true;
		iTween.MoveTo (GameObject.Find ("Character move"), iTween.Hash ("x", 7.09f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		GameObject.Find ("walks").GetComponent<AudioSource>().Play ();
		shapeinmachine.GetComponent<SpriteRenderer> ().sortingOrder = 2;
		yield return new WaitForSeconds (3.6f);
		GameObject.Find ("walks").GetComponent<AudioSource> ().Stop ();
		// off_Btn is shown first and the button component is enabled 0.1 s later. The Find for
		// "off Btn" needs that object to be active.
		off_Btn.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("off Btn").GetComponent<tk2dButton> ().enabled = true;
		Glow_Btn.SetActive (true);
		on_Btn.SetActive (false);
	}
	/// <summary>
	/// Stage two: pin 1 swings and fire plays while the machine lowers. The pin then returns over
	/// 10.1 s, so input comes back after about 15.5 s.
	/// </summary>
	IEnumerator Machineplay2()
	{
		GameObject.Find ("machine").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("off Btn").GetComponent<tk2dButton> ().enabled = false;
		Glow_Btn.SetActive (false);
		off_Btn.SetActive (false);
		on_Btn.SetActive (true);
		// Order 101 draws the arms above the other sprites in this scene.
		GameObject.Find ("rightm").GetComponent<SpriteRenderer> ().sortingOrder = 101;
		GameObject.Find ("leftm").GetComponent<SpriteRenderer> ().sortingOrder = 101;

		yield return new WaitForSeconds(1.6f);
		iTween.RotateTo (GameObject.Find ("pin 1"), iTween.Hash ("z", -115.2f, "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		GameObject.Find ("fires").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Fire1").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("machine").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("up Machine"), iTween.Hash ("y", 1.97f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (3.6f);
		GameObject.Find ("machine").GetComponent<AudioSource> ().Stop ();
		// The 10.1 s wait matches this rotation, so the button comes back only after the pin
		// settles.
		iTween.RotateTo (GameObject.Find ("pin 1"), iTween.Hash ("z", 59f, "time", 10.1f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (10.1f);
		off_Btn.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("off Btn").GetComponent<tk2dButton> ().enabled = true;
		Glow_Btn.SetActive (true);
		on_Btn.SetActive (false);

	}
	/// <summary>
	/// Stage three: the machine rises and the fire started in stage two stops. "Character move
	/// trey" then walks in to the same x that "Character move" reached in the intro.
	/// </summary>
	IEnumerator Machineplay3()
	{
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("off Btn").GetComponent<tk2dButton> ().enabled = false;
		Glow_Btn.SetActive (false);
		off_Btn.SetActive (false);
		on_Btn.SetActive (true);
		GameObject.Find ("machine").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("up Machine"), iTween.Hash ("y", 3.3f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (3.6f);
		GameObject.Find ("machine").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("fires").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Fire1").GetComponent<ParticleSystem> ().Stop ();
		// Order 90 draws the shape above the sprites ordered lower.
		shapeinmachine.GetComponent<SpriteRenderer> ().sortingOrder = 90;
		yield return new WaitForSeconds (0.6f);
		GameObject.Find ("walks").GetComponent<AudioSource>().Play ();
		iTween.MoveTo (GameObject.Find ("Character move trey"), iTween.Hash ("x", -0.16f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (3.6f);
		GameObject.Find ("walks").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Character move trey").GetComponent<Animator> ().enabled = false;

		yield return new WaitForSeconds (0.6f);
		off_Btn.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("off Btn").GetComponent<tk2dButton> ().enabled = true;
		Glow_Btn.SetActive (true);
		on_Btn.SetActive (false);
	}
	/// <summary>
	/// Stage four: the machine lowers over 2.7 s, then the shape moves from the machine to the tray
	/// object.
	/// </summary>
	IEnumerator Machineplay4()
	{
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("off Btn").GetComponent<tk2dButton> ().enabled = false;
		Glow_Btn.SetActive (false);
		off_Btn.SetActive (false);
		on_Btn.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("machine").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("up Machine"), iTween.Hash ("y", 1.97f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (2.7f);
		GameObject.Find ("machine").GetComponent<AudioSource> ().Stop ();
		shapeinmachine.SetActive(false);
		shapeintrey.SetActive (true);
		yield return new WaitForSeconds (0.6f);
		off_Btn.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("off Btn").GetComponent<tk2dButton> ().enabled = true;
		Glow_Btn.SetActive (true);
		on_Btn.SetActive (false);
	}
	/// <summary>
	/// Stage five: the machine rises as the arms open to -30 and 30 degrees, the tray character
	/// walks off and the hand hint appears.
	/// </summary>
	IEnumerator Machineplay5()
	{
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("off Btn").GetComponent<tk2dButton> ().enabled = false;
		Glow_Btn.SetActive (false);
		off_Btn.SetActive (false);
		on_Btn.SetActive (true);
		GameObject.Find ("machine").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("up Machine"), iTween.Hash ("y", 3.3f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo (GameObject.Find ("rightm"), iTween.Hash ("z", -30f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo (GameObject.Find ("leftm"), iTween.Hash ("z", 30f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (2.7f);
		GameObject.Find ("machine").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("rightm").GetComponent<SpriteRenderer> ().sortingOrder = 27;
		GameObject.Find ("leftm").GetComponent<SpriteRenderer> ().sortingOrder = 27;
		GameObject.Find ("Character move trey").GetComponent<Animator> ().enabled = true;

		GameObject.Find ("walks").GetComponent<AudioSource>().Play ();
		iTween.MoveTo (GameObject.Find ("Character move trey"), iTween.Hash ("x", 7.09f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		// 1.1 + 2.5 = 3.6 s, the length of the walk, so the walking sound stops as the walk ends.
		yield return new WaitForSeconds (1.1f);
		GameObject.Find ("Fire1").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (2.5f);
		GameObject.Find ("walks").GetComponent<AudioSource> ().Stop ();
		Hand.SetActive (true);
		// Here the handle's button is enabled rather than "off Btn", so the machine button is not
		// re-enabled after this stage.
		GameObject.Find("handle animation").GetComponent<tk2dButton> ().enabled = true;
		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo (Hand.gameObject, iTween.Hash ("x", 4.24f, "y", 2.45f,"time", 0.5f,"easetype", iTween.EaseType.linear, "islocal", true, "looptype",iTween.LoopType.pingPong));

	}


	/// <summary>
	/// Hides the hint and disables the handle's button, so a second press does not start another
	/// lift while this one runs. It then starts Start_Action1.
	/// </summary>
	IEnumerator Well_Handle()
	{
		Hand.SetActive (false);
	
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("handle animation").GetComponent<tk2dButton> ().enabled = false;
		yield return new WaitForSeconds (0.1f);
		StartCoroutine (Start_Action1 ());
	}
		
	/// <summary>
	/// Maps GameManager.Instance.Scene 1, 2 or 3 to loading target 12, 13 or 14, that is Scene +
	/// 11, and opens "LoadingScene". Any other value does nothing.
	/// </summary>
	public void next()
	{
		if (GameManager.Instance.Scene==1) {
			LoadingScene.SceneNumber = 12;
			SceneManager.LoadScene ("LoadingScene");
		}
		else if(GameManager.Instance.Scene==2){
LoadingScene.SceneNumber = 13;
			SceneManager.LoadScene ("LoadingScene");
		}
		else if(GameManager.Instance.Scene==3){
LoadingScene.SceneNumber = 14;
			SceneManager.LoadScene ("LoadingScene");
		}
	}

}
