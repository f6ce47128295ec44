/*
 * Drives a scene where a machine is switched on and then plays one of five timed sketch
 * animations. Start fixes the camera aspect, shows a banner and plays an opening burst of
 * particles and sound, and Update returns to the "selection2" scene when Escape is pressed.
 * Machine_Play_Btn switches the machine from off to on, slides the sketch grid into place and
 * unlocks the five sketch buttons "1s" to "5s". Each Sketch_N_Display coroutine locks those
 * buttons, runs a sequence of about 21 seconds built from iTween moves, particles and sound, shows
 * sketch shape N, stores N under the PlayerPrefs key "Sketch" and unlocks every button except N.
 * next leaves through "LoadingScene" according to GameManager.Instance.Scene, and most scene
 * objects are found by name with GameObject.Find on every use.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// The only state is the inspector references below. Progress is carried by which tk2dButton
/// components are enabled, which glows are active, and the "Sketch" preference.
/// </summary>
public class Scene9Sketch : MonoBehaviour {


	/// <summary>
	/// Result shapes, one per sketch number. Once a sequence ends, only the shape with that
	/// sequence's number is active. They are held as references because an inactive object cannot
	/// be found with GameObject.Find.
	/// </summary>
	public GameObject Sketch_1_onShape,Sketch_2_onShape,Sketch_3_onShape,Sketch_4_onShape,Sketch_5_onShape;
	/// <summary>
	/// Highlights paired by number with the buttons "1s" to "5s". Each sequence hides all of them
	/// while it runs, then shows every glow except the one for the sketch just made. They are kept
	/// as fields because GameObject.Find returns only active objects, and these are switched off
	/// and on again.
	/// </summary>
	public GameObject Glow_1,Glow_2,Glow_3,Glow_4,Glow_5;
	/// <summary>
	/// Machine power visuals. Machine_Play_Btn hides OffBtn and BtnGlow and shows OnBtn. No method
	/// in this class switches them back.
	/// </summary>
	public GameObject OnBtn,OffBtn,BtnGlow;


	// Use this for initialization
	void Start () 
	{
		// Sets the main camera's aspect to 1.5, so width is 1.5 times height. This overrides the
		// ratio Unity would otherwise take from the screen size. Camera.main must find a camera
		// tagged MainCamera, or this line throws.
		Camera.main.aspect = 1.5f;

		// Requests a banner placed at the bottom center as soon as the scene starts.
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomCenter);

		// If any named object here is missing or inactive at start, or lacks the requested
		// component, the chained call throws a NullReferenceException.
		GameObject.Find ("spirall").GetComponent<ParticleSystem> ().Play ();
		// Opening burst: the "ps" sound plus the five Hit particle effects. The same burst closes
		// Machine_Play_Btn and every sketch sequence.
		GameObject.Find ("ps").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("Hit1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit4").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit5").GetComponent<ParticleSystem> ().Play ();


	}
	
	// Update is called once per frame
	void Update () 
	{
		// In Unity, KeyCode.Escape also reports the Android back button. This check runs every
		// frame, even in the middle of a sequence. Single mode unloads the current scene, which
		// destroys this object and ends any coroutine it is running.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			SceneManager.LoadScene ("selection2", LoadSceneMode.Single);
		}
	}
	/// <summary>
	/// Timeline, in seconds from the start: rad lowers until 2.8, cd1 grows until 5.5, pin turns
	/// until 11.6, and the shape appears at 11.9. cd1 then shrinks until 16.0, pin and rad return
	/// by 19.0, and the buttons unlock at 21.3 (0.1+2.7+2.7+6.1+0.3+0.5+3.6+0.3+2.7+1.2+1.1). Each
	/// wait equals the tween before it, so the steps run one after another.
	/// </summary>
	IEnumerator Sketch_1_Display()
	{
		GameObject.Find ("clicks").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("spirall").GetComponent<ParticleSystem> ().Play ();

		// All five sketch buttons are disabled and every glow is hidden for the whole run. None
		// can be pressed until the end of the sequence enables them again.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = false;

		Glow_1.SetActive (false);
		Glow_2.SetActive (false);
		Glow_3.SetActive (false);
		Glow_4.SetActive (false);
		Glow_5.SetActive (false);

		yield return new WaitForSeconds (0.1f);
		// Moves rad down to local y -1.1 over 2.7 s. The wait that follows is the same length, so
		// the next phase starts when it arrives.
		iTween.MoveTo(GameObject.Find ("rad"), iTween.Hash ("y", -1.1f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(2.7f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		// The "rod purple" Animator runs only while cd1 is scaled up. It is disabled again after
		// cd1 shrinks away.
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = true;
		// Grows cd1 to local scale 2 on x and y over 2.7 s. Its z scale is not touched.
		iTween.ScaleTo(GameObject.Find ("cd1"), iTween.Hash ("x", 2f,"y", 2f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("sketchs").GetComponent <AudioSource> ().Play ();
		yield return new WaitForSeconds (2.7f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		// pin turns to local z -79 over 6.1 s. At the same time, the pingPong loop on cd1 rocks it
		// to z 100 and back, 1 s per leg, with no end of its own.
		iTween.RotateTo(GameObject.Find ("pin"), iTween.Hash ("z", -79f,"time",6.1f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find ("cd1"), iTween.Hash ("z", 100f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.pingPong));
		yield return new WaitForSeconds (6.1f);

		// The wait matched the 6.1 s rotation, so this Stop lands at or just after its end and
		// holds pin at about -79.
		iTween.Stop (GameObject.Find ("pin"));
		yield return new WaitForSeconds (0.3f);
		// The chosen shape appears with the other four hidden, 11.9 s into the run.
		Sketch_1_onShape.SetActive (true);
		Sketch_2_onShape.SetActive (false);
		Sketch_3_onShape.SetActive (false);
		Sketch_4_onShape.SetActive (false);
		Sketch_5_onShape.SetActive (false);
		// Records 1 under the key "Sketch", so later reads of that key see this choice.
		PlayerPrefs.SetInt ("Sketch", 1);
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		// cd1 shrinks to scale 0 over 3.6 s while its pingPong rotation keeps going.
		iTween.ScaleTo(GameObject.Find ("cd1"), iTween.Hash ("x", 0f,"y", 0f,"time",3.6f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (3.6f);
		GameObject.Find ("sketchs").GetComponent <AudioSource> ().Stop ();
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		// Stop ends every tween on cd1, including the endless pingPong rotation, which would
		// otherwise keep running after the shrink.
		iTween.Stop (GameObject.Find ("cd1"));
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		// pin returns to z 45 and rad rises to y 0.75 in parallel, both over 2.7 s. 0.75 is the
		// same height Machine_Play_Btn moves rad to.
		iTween.RotateTo(GameObject.Find ("pin"), iTween.Hash ("z", 45f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find ("rad"), iTween.Hash ("y", 0.75f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (2.7f);
		// Bounces next-button to local (3.36, -2.23) over 1 s. The 1.2 s wait leaves 0.2 s after
		// it lands before the shake starts.
		iTween.MoveTo(GameObject.Find ("next-button"), iTween.Hash ("x", 3.36f,"y", -2.23f,"time",1f,"easetype", iTween.EaseType.easeInOutBounce,"islocal",true));
		yield return new WaitForSeconds (1.2f);
		// Loop type loop repeats the 10 degree shake with no set end, so next-button keeps shaking
		// after this method returns.
		iTween.ShakeRotation(GameObject.Find ("next-button"), iTween.Hash ("z", -10f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1.1f);

		// Unlock pattern for sketch 1: 1s stays disabled and Glow_1 hidden, while 2s to 5s are
		// enabled and glowing. The sketch just shown cannot be picked again until another one is.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = true;

		Glow_1.SetActive (false);
		Glow_2.SetActive (true);
		Glow_3.SetActive (true);
		Glow_4.SetActive (true);
		Glow_5.SetActive (true);

		// Same closing burst as in Start, played once the buttons are usable again.
		GameObject.Find ("ps").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("Hit1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit4").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit5").GetComponent<ParticleSystem> ().Play ();
	}
	/// <summary>
	/// Same timings and tweens as Sketch_1_Display, about 21.3 s in all. It differs only in showing
	/// shape 2, storing 2 under "Sketch", and leaving button 2s and Glow_2 off at the end.
	/// </summary>
	IEnumerator Sketch_2_Display()
	{
		GameObject.Find ("clicks").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("spirall").GetComponent<ParticleSystem> ().Play ();

		// Locks all five buttons and hides every glow, as every sequence does, so nothing is
		// pressable during the run.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = false;

		Glow_1.SetActive (false);
		Glow_2.SetActive (false);
		Glow_3.SetActive (false);
		Glow_4.SetActive (false);
		Glow_5.SetActive (false);

		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo(GameObject.Find ("rad"), iTween.Hash ("y", -1.1f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(2.7f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = true;
		iTween.ScaleTo(GameObject.Find ("cd1"), iTween.Hash ("x", 2f,"y", 2f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("sketchs").GetComponent <AudioSource> ().Play ();
		yield return new WaitForSeconds (2.7f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		iTween.RotateTo(GameObject.Find ("pin"), iTween.Hash ("z", -79f,"time",6.1f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find ("cd1"), iTween.Hash ("z", 100f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.pingPong));
		yield return new WaitForSeconds (6.1f);

		iTween.Stop (GameObject.Find ("pin"));
		yield return new WaitForSeconds (0.3f);
		// Only Sketch_2_onShape stays active, 11.9 s into this run.
		Sketch_1_onShape.SetActive (false);
		Sketch_2_onShape.SetActive (true);
		Sketch_3_onShape.SetActive (false);
		Sketch_4_onShape.SetActive (false);
		Sketch_5_onShape.SetActive (false);
		// Overwrites any earlier value of "Sketch" with 2.
		PlayerPrefs.SetInt ("Sketch", 2);
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		iTween.ScaleTo(GameObject.Find ("cd1"), iTween.Hash ("x", 0f,"y", 0f,"time",3.6f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (3.6f);
		GameObject.Find ("sketchs").GetComponent <AudioSource> ().Stop ();
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		// Ends cd1's endless pingPong rotation along with its finished shrink tween.
		iTween.Stop (GameObject.Find ("cd1"));
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		iTween.RotateTo(GameObject.Find ("pin"), iTween.Hash ("z", 45f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find ("rad"), iTween.Hash ("y", 0.75f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (2.7f);
		iTween.MoveTo(GameObject.Find ("next-button"), iTween.Hash ("x", 3.36f,"y", -2.23f,"time",1f,"easetype", iTween.EaseType.easeInOutBounce,"islocal",true));
		yield return new WaitForSeconds (1.2f);
		iTween.ShakeRotation(GameObject.Find ("next-button"), iTween.Hash ("z", -10f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1.1f);

		// Example of the unlock rule for N = 2: 1s, 3s, 4s and 5s are enabled with their glows,
		// and 2s stays disabled with Glow_2 hidden.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = true;

		Glow_1.SetActive (true);
		Glow_2.SetActive (false);
		Glow_3.SetActive (true);
		Glow_4.SetActive (true);
		Glow_5.SetActive (true);

		GameObject.Find ("ps").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("Hit1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit4").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit5").GetComponent<ParticleSystem> ().Play ();
	}
	/// <summary>
	/// Same 21.3 s sequence as the other sketch coroutines, with shape 3, stored value 3, and
	/// button 3s left locked.
	/// </summary>
	IEnumerator Sketch_3_Display()
	{
		GameObject.Find ("clicks").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("spirall").GetComponent<ParticleSystem> ().Play ();

		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = false;

		Glow_1.SetActive (false);
		Glow_2.SetActive (false);
		Glow_3.SetActive (false);
		Glow_4.SetActive (false);
		Glow_5.SetActive (false);

		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo(GameObject.Find ("rad"), iTween.Hash ("y", -1.1f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(2.7f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = true;
		// cd1 grows to scale 2 while "sketchs" starts playing. That sound runs until cd1 has
		// shrunk back to 0.
		iTween.ScaleTo(GameObject.Find ("cd1"), iTween.Hash ("x", 2f,"y", 2f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("sketchs").GetComponent <AudioSource> ().Play ();
		yield return new WaitForSeconds (2.7f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		iTween.RotateTo(GameObject.Find ("pin"), iTween.Hash ("z", -79f,"time",6.1f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find ("cd1"), iTween.Hash ("z", 100f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.pingPong));
		yield return new WaitForSeconds (6.1f);

		// Holds pin where the 6.1 s rotation left it, before the shape swap 0.3 s later.
		iTween.Stop (GameObject.Find ("pin"));
		yield return new WaitForSeconds (0.3f);
		Sketch_1_onShape.SetActive (false);
		Sketch_2_onShape.SetActive (false);
		Sketch_3_onShape.SetActive (true);
		Sketch_4_onShape.SetActive (false);
		Sketch_5_onShape.SetActive (false);
		// Stores 3 under "Sketch", replacing any earlier choice.
		PlayerPrefs.SetInt ("Sketch", 3);
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		iTween.ScaleTo(GameObject.Find ("cd1"), iTween.Hash ("x", 0f,"y", 0f,"time",3.6f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (3.6f);
		// Here the spiral plays before the sound stops, the reverse of sketches 1 and 2. No yield
		// separates the two calls, so both happen in the same frame.
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("sketchs").GetComponent <AudioSource> ().Stop ();
		iTween.Stop (GameObject.Find ("cd1"));
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		iTween.RotateTo(GameObject.Find ("pin"), iTween.Hash ("z", 45f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find ("rad"), iTween.Hash ("y", 0.75f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (2.7f);
		iTween.MoveTo(GameObject.Find ("next-button"), iTween.Hash ("x", 3.36f,"y", -2.23f,"time",1f,"easetype", iTween.EaseType.easeInOutBounce,"islocal",true));
		yield return new WaitForSeconds (1.2f);
		iTween.ShakeRotation(GameObject.Find ("next-button"), iTween.Hash ("z", -10f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1.1f);

		// For N = 3, only 3s stays disabled and Glow_3 hidden.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = true;

		Glow_1.SetActive (true);
		Glow_2.SetActive (true);
		Glow_3.SetActive (false);
		Glow_4.SetActive (true);
		Glow_5.SetActive (true);

		GameObject.Find ("ps").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("Hit1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit4").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit5").GetComponent<ParticleSystem> ().Play ();
	}
	/// <summary>
	/// Same 21.3 s sequence as the other sketch coroutines, with shape 4, stored value 4, and
	/// button 4s left locked.
	/// </summary>
	IEnumerator Sketch_4_Display()
	{
		GameObject.Find ("clicks").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("spirall").GetComponent<ParticleSystem> ().Play ();

		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = false;

		Glow_1.SetActive (false);
		Glow_2.SetActive (false);
		Glow_3.SetActive (false);
		Glow_4.SetActive (false);
		Glow_5.SetActive (false);

		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo(GameObject.Find ("rad"), iTween.Hash ("y", -1.1f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(2.7f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = true;
		iTween.ScaleTo(GameObject.Find ("cd1"), iTween.Hash ("x", 2f,"y", 2f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("sketchs").GetComponent <AudioSource> ().Play ();
		yield return new WaitForSeconds (2.7f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		// A 6.1 s pin turn runs alongside cd1's endless rocking. Only the pin is stopped after the
		// wait.
		iTween.RotateTo(GameObject.Find ("pin"), iTween.Hash ("z", -79f,"time",6.1f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find ("cd1"), iTween.Hash ("z", 100f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.pingPong));
		yield return new WaitForSeconds (6.1f);

		iTween.Stop (GameObject.Find ("pin"));
		yield return new WaitForSeconds (0.3f);
		Sketch_1_onShape.SetActive (false);
		Sketch_2_onShape.SetActive (false);
		Sketch_3_onShape.SetActive (false);
		// Only Sketch_4_onShape remains active.
		Sketch_4_onShape.SetActive (true);
		Sketch_5_onShape.SetActive (false);
		// Stores 4 under "Sketch".
		PlayerPrefs.SetInt ("Sketch", 4);
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		iTween.ScaleTo(GameObject.Find ("cd1"), iTween.Hash ("x", 0f,"y", 0f,"time",3.6f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (3.6f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("sketchs").GetComponent <AudioSource> ().Stop ();
		// Stops all tweens on cd1, ending its pingPong rotation.
		iTween.Stop (GameObject.Find ("cd1"));
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		iTween.RotateTo(GameObject.Find ("pin"), iTween.Hash ("z", 45f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find ("rad"), iTween.Hash ("y", 0.75f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (2.7f);
		iTween.MoveTo(GameObject.Find ("next-button"), iTween.Hash ("x", 3.36f,"y", -2.23f,"time",1f,"easetype", iTween.EaseType.easeInOutBounce,"islocal",true));
		yield return new WaitForSeconds (1.2f);
		iTween.ShakeRotation(GameObject.Find ("next-button"), iTween.Hash ("z", -10f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1.1f);

		// For N = 4, 4s stays disabled and Glow_4 hidden, and the other four are enabled and
		// glowing.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = true;

		Glow_1.SetActive (true);
		Glow_2.SetActive (true);
		Glow_3.SetActive (true);
		Glow_4.SetActive (false);
		Glow_5.SetActive (true);

		GameObject.Find ("ps").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("Hit1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit4").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit5").GetComponent<ParticleSystem> ().Play ();
	}
	/// <summary>
	/// Same 21.3 s sequence as the other sketch coroutines, with shape 5, stored value 5, and
	/// button 5s left locked.
	/// </summary>
	IEnumerator Sketch_5_Display()
	{
		GameObject.Find ("clicks").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("spirall").GetComponent<ParticleSystem> ().Play ();

		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = false;

		Glow_1.SetActive (false);
		Glow_2.SetActive (false);
		Glow_3.SetActive (false);
		Glow_4.SetActive (false);
		Glow_5.SetActive (false);

		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo(GameObject.Find ("rad"), iTween.Hash ("y", -1.1f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(2.7f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = true;
		iTween.ScaleTo(GameObject.Find ("cd1"), iTween.Hash ("x", 2f,"y", 2f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("sketchs").GetComponent <AudioSource> ().Play ();
		yield return new WaitForSeconds (2.7f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		// pin heads to -79 over 6.1 s while cd1 rocks between its current angle and z 100 until
		// stopped.
		iTween.RotateTo(GameObject.Find ("pin"), iTween.Hash ("z", -79f,"time",6.1f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find ("cd1"), iTween.Hash ("z", 100f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.pingPong));
		yield return new WaitForSeconds (6.1f);

		iTween.Stop (GameObject.Find ("pin"));
		yield return new WaitForSeconds (0.3f);
		Sketch_1_onShape.SetActive (false);
		Sketch_2_onShape.SetActive (false);
		Sketch_3_onShape.SetActive (false);
		Sketch_4_onShape.SetActive (false);
		// Only Sketch_5_onShape remains active.
		Sketch_5_onShape.SetActive (true);
		// Stores 5 under "Sketch".
		PlayerPrefs.SetInt ("Sketch", 5);
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		iTween.ScaleTo(GameObject.Find ("cd1"), iTween.Hash ("x", 0f,"y", 0f,"time",3.6f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (3.6f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("sketchs").GetComponent <AudioSource> ().Stop ();
		// Stops cd1's tweens, ending the endless rotation, before the "rod purple" Animator is
		// turned off.
		iTween.Stop (GameObject.Find ("cd1"));
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		iTween.RotateTo(GameObject.Find ("pin"), iTween.Hash ("z", 45f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find ("rad"), iTween.Hash ("y", 0.75f,"time",2.7f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (2.7f);
		iTween.MoveTo(GameObject.Find ("next-button"), iTween.Hash ("x", 3.36f,"y", -2.23f,"time",1f,"easetype", iTween.EaseType.easeInOutBounce,"islocal",true));
		yield return new WaitForSeconds (1.2f);
		// As in every sequence, the shake loops with no set end.
		iTween.ShakeRotation(GameObject.Find ("next-button"), iTween.Hash ("z", -10f,"time",1f,"easetype", iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1.1f);

		// For N = 5, 5s stays disabled and Glow_5 hidden, and 1s to 4s are enabled and glowing.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = false;

		Glow_1.SetActive (true);
		Glow_2.SetActive (true);
		Glow_3.SetActive (true);
		Glow_4.SetActive (true);
		Glow_5.SetActive (false);

		GameObject.Find ("ps").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("Hit1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit4").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit5").GetComponent<ParticleSystem> ().Play ();
	}



	/// <summary>
	/// Power-on sequence lasting about 5.5 s (0.1+0.1+0.1+3.6+1.6). Unlike the end of a sketch run,
	/// it leaves all five sketch buttons enabled and all five glows showing.
	/// </summary>
	IEnumerator Machine_Play_Btn()
	{
		// The closing burst is also played at the start here, before the machine visuals change.
		GameObject.Find ("clicks").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("ps").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("Hit1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit4").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit5").GetComponent<ParticleSystem> ().Play ();

		yield return new WaitForSeconds (0.1f);
		// GameObject.Find sees only active objects, so this lookup depends on "off" still being
		// active at this point.
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled = false;
		yield return new WaitForSeconds (0.1f);
		// Swaps the power visuals from off to on, 0.1 s after the "off" button is disabled.
		BtnGlow.SetActive (false);
		OffBtn.SetActive (false);
		OnBtn.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		// The "ms" sound plays only while rad rises to y 0.75 over 3.6 s. It is stopped right
		// after the matching wait.
		GameObject.Find ("ms").GetComponent <AudioSource> ().Play ();
		iTween.MoveTo(GameObject.Find ("rad"), iTween.Hash ("y", 0.75f,"time",3.6f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(3.6f);
		GameObject.Find ("ms").GetComponent <AudioSource> ().Stop ();
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
		// Slides "Sketch Grid Buttond" to local x 0 over 1.6 s with a bounce. Its other
		// coordinates are left unchanged.
		iTween.MoveTo(GameObject.Find ("Sketch Grid Buttond"), iTween.Hash ("x", 0f,"time",1.6f,"easetype", iTween.EaseType.easeOutBounce,"islocal",true));
		yield return new WaitForSeconds (1.6f);
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();

		// Shows every glow, with none excluded.
		Glow_1.SetActive (true);
		Glow_2.SetActive (true);
		Glow_3.SetActive (true);
		Glow_4.SetActive (true);
		Glow_5.SetActive (true);

		// Enables all five sketch buttons at 5.5 s, after the grid has finished sliding in.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = true;


		// Closing burst, the same one used in Start and at the end of each sketch sequence.
		GameObject.Find ("ps").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("Hit1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit4").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Hit5").GetComponent<ParticleSystem> ().Play ();
	}
	/// <summary>
	/// Public, so it can be called from outside this class. It plays the click and spiral effects
	/// whatever the value of GameManager.Instance.Scene, but changes scene only when that value is
	/// 1 or 2.
	/// </summary>
	public void next()
	{
		GameObject.Find ("clicks").GetComponent <AudioSource> ().Play ();
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();

		// Scene 1 sets LoadingScene.SceneNumber to 15, and Scene 2 sets it to 16. Any other value
		// loads nothing, leaving only the sound and particles.
		if (GameManager.Instance.Scene == 1) {

			// Being static, SceneNumber keeps its value through the scene change that follows.
			LoadingScene.SceneNumber = 15;
			SceneManager.LoadScene ("LoadingScene");

		}
		else if  (GameManager.Instance.Scene == 2){

			LoadingScene.SceneNumber = 16;
			// With no mode given, LoadScene uses Single mode, which replaces the current scene and
			// destroys this object.
			SceneManager.LoadScene ("LoadingScene");

		}

	}

}
