/*
 * Runs a timed, scripted scene built from coroutines. A press on the machine button is counted in
 * Machine: the first press runs Machine1, which raises the machine and hands control to the cap
 * button, and the second press runs Machine2, which slides in the sketch grid and enables all five
 * sketch buttons. Each sketch coroutine then plays the same long tweened sequence, shows its own
 * sketch object, and stores its index under the PlayerPrefs key "Sketch". Every step reaches scene
 * objects through GameObject.Find by exact name, so each named object must exist and be active
 * when its step runs, or GetComponent is called on null and throws. next leaves for the loading
 * level only when GameManager reports scene 3.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the Inspector links for the sketch, glow, button and cap objects, plus the press counter,
/// that the coroutines below switch on and off; objects not linked here are looked up by name at
/// the moment they are used.
/// </summary>
public class Scene9TeaPot : MonoBehaviour {
	/// <summary>
	/// The five sketch objects are used as an exclusive set: each sketch coroutine turns its own
	/// one on and the other four off at the same step.
	/// </summary>
	public GameObject Sketch_1_onShape;
	public GameObject Sketch_2_onShape ;
	public GameObject Sketch_3_onShape;
	public GameObject Sketch_4_onShape;
	public GameObject Sketch_5_onShape;
	/// <summary>
	/// One glow per sketch button. All five are cleared when a sequence starts, and at its end each
	/// glow is shown again except the one for the sketch just chosen.
	/// </summary>
	public GameObject Glow_1;
	public GameObject Glow_2;
	public GameObject Glow_3;
	public GameObject Glow_4;
	public GameObject Glow_5;
	/// <summary>
	/// OnBtn, OffBtn and BtnGlow are the look of the main machine button; Machine1 and Machine2
	/// hide OffBtn and BtnGlow and show OnBtn while they run.
	/// </summary>
	public GameObject OnBtn;
	public GameObject OffBtn;
	public GameObject BtnGlow;
	/// <summary>
	/// Press counter raised by Machine_Play_Btnn; only the values 1 and 2 start anything. Being
	/// public, it can be set in the Inspector, and a starting value of 1 would make the first press
	/// run Machine2 directly.
	/// </summary>
	public int Machine;
	/// <summary>
	/// Stays hidden until Off_BtnCap activates it, after the machine has come down onto the pot.
	/// </summary>
	public GameObject teapotCap;
	/// <summary>
	/// CapOnBtn/CapOffBtn swap while the cap step runs, the same way OnBtn/OffBtn do, and
	/// CapGlowBtn marks the cap button as ready once Machine1 has finished.
	/// </summary>
	public GameObject CapOnBtn;
	public GameObject CapOffBtn;
	public GameObject CapGlowBtn;
	
	/// <summary>
	/// Fixes the camera aspect to 1.5 (3:2) whatever the real screen is, so the projection does not
	/// change with the device; on a 16:9 screen (about 1.78) the image is stretched sideways to
	/// fill the width.
	/// </summary>
	void Start () {
		Camera.main.aspect = 1.5f;
		// Asks DorbeVan to show its banner at the Bottom position; nothing else in the class uses
		// it.
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Bottom);



		// Fires the "spirall" effect and the five Hit bursts once as the scene opens, the same
		// bursts every sequence fires when it ends.
		GameObject.Find ("spirall").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit1").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit2").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit3").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit4").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit5").GetComponent <ParticleSystem>().Play()  ;
	}
	/// <summary>
	/// Escape, which Unity also raises for the Android back button, returns straight to the
	/// "selection2" level from any point, even part way through a running coroutine.
	/// </summary>
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("selection2");
		}
	}
	/// <summary>
	/// Sketch sequence for button 1; Sketch_2_Display to Sketch_5_Display repeat it step for step
	/// and differ only in which sketch is shown, which index is saved and which button and glow
	/// stay off at the end. From start to the buttons coming back it takes
	/// 0.1+2.7+2.7+6.1+0.3+0.5+3.6+0.3+2.7+1.2+1.1 = 21.3 s, and the sketch is shown and saved at
	/// 11.9 s.
	/// </summary>
	IEnumerator Sketch_1_Display(){
		GameObject.Find ("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find ("spirall").GetComponent <ParticleSystem>().Play()  ;
		// All five sketch buttons are disabled first, including this one, so for the 21.3 s of the
		// sequence none of the buttons is enabled.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = false;
		
		
		Glow_1.SetActive(false);
		Glow_2.SetActive(false);
		Glow_3.SetActive(false);
		Glow_4.SetActive(false);
		Glow_5.SetActive(false);
		
		// A 0.1 s pause after the glows go off, before the first tween starts.
		yield return new WaitForSeconds(0.1f);
		
		
		
		
		// Lowers "rad" to local y -1.1 over 2.7 s; the wait that follows matches that time, so the
		// next step starts just as the move ends.
		iTween.MoveTo(GameObject.Find("rad"), iTween.Hash("y", -1.1f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(2.7f);
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		// The "rod purple" Animator is switched on only while the machine works and is switched
		// off again once "cd1" has shrunk away.
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = true;
		
		// "cd1" grows to twice its size over 2.7 s while the "sketchs" sound starts; that sound
		// runs until the shrink below has finished.
		iTween.ScaleTo(GameObject.Find("cd1"), iTween.Hash("x", 2.0f , "y" , 2.0f , "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		GameObject.Find ("sketchs").GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(2.7f);
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		// "pin" turns to z -79 over 6.1 s, while "cd1" turns toward z 100 and back every second
		// with pingPong, which keeps repeating until that object's tweens are stopped.
		iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", -79f, "time", 6.1f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo(GameObject.Find("cd1"), iTween.Hash("z", 100f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true , "looptype" , iTween.LoopType.pingPong));
		
		yield return new WaitForSeconds(6.1f);
		
		// Clears whatever tween is left on "pin" once its 6.1 s turn has had time to end, before
		// it is given the return turn later.
		iTween.Stop(GameObject.Find("pin"));
		
		yield return new WaitForSeconds(0.3f);
		
		// Sketch 1 on and the rest off; done at once so that only one sketch object is shown at a
		// time, whichever sketch was shown before.
		Sketch_1_onShape.SetActive(true);
		Sketch_2_onShape.SetActive(false);
		Sketch_3_onShape.SetActive(false);
		Sketch_4_onShape.SetActive(false);
		Sketch_5_onShape.SetActive(false);
		
		// Stores the chosen sketch as 1 under "Sketch"; the other four sequences write 2 to 5
		// under the same key, so the last sequence to reach this step wins.
		PlayerPrefs.SetInt("Sketch",1);
		
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		// Shrinks "cd1" to zero over 3.6 s; its pingPong rotation keeps going during the shrink.
		iTween.ScaleTo(GameObject.Find("cd1"), iTween.Hash("x", 0.0f , "y" , 0.0f , "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(3.6f);
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("sketchs").GetComponent<AudioSource>().Stop();
		// Stopping every tween on "cd1" here is what ends the looping rotation started earlier;
		// without it the hidden object would keep turning.
		iTween.Stop(GameObject.Find("cd1"));
		
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = false;
		
		
		
		yield return new WaitForSeconds(0.3f);
		
		// "pin" goes to z 45 and "rad" to y 0.75 together over 2.7 s, the same rad height Machine2
		// sets, so the next sequence starts from the same place.
		iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", 45f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.MoveTo(GameObject.Find("rad"), iTween.Hash("y", 0.75f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(2.7f);
		// Moves "next-button" to local (3.36, -2.23) with a bouncing ease over 1 s; the 1.2 s wait
		// gives 0.2 s of margin before the shake begins.
		iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 3.36f, "y" , -2.23f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
		
		yield return new WaitForSeconds(1.2f);
		// Shakes "next-button" about z by up to 10 degrees each second; LoopType.loop makes the
		// shake repeat.
		iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10f, "time", 1f,  "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		
		yield return new WaitForSeconds(1.1f);
		
		// Re-enables every sketch button except button 1, and the glows below follow the same
		// pattern, so the sketch that was just made is the only one not offered again.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = true;
		
		
		Glow_1.SetActive(false);
		Glow_2.SetActive(true);
		Glow_3.SetActive(true);
		Glow_4.SetActive(true);
		Glow_5.SetActive(true);
		
		// The closing "ps" sound and the five Hit bursts are the same signal Machine2 gives when
		// the buttons first become available.
		GameObject.Find ("ps").GetComponent <AudioSource>().Play()  ;
	
		GameObject.Find ("Hit1").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit2").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit3").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit4").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit5").GetComponent <ParticleSystem>().Play()  ;
	}
	
	/// <summary>
	/// Same sequence as Sketch_1_Display, for sketch 2.
	/// </summary>
	IEnumerator Sketch_2_Display(){
		
		GameObject.Find ("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find ("spirall").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = false;

		Glow_1.SetActive(false);
		Glow_2.SetActive(false);
		Glow_3.SetActive(false);
		Glow_4.SetActive(false);
		Glow_5.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		
		
		
		
		iTween.MoveTo(GameObject.Find("rad"), iTween.Hash("y", -1.1f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(2.7f);
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = true;
		
		iTween.ScaleTo(GameObject.Find("cd1"), iTween.Hash("x", 2.0f , "y" , 2.0f , "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		GameObject.Find ("sketchs").GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(2.7f);
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", -79f, "time", 6.1f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo(GameObject.Find("cd1"), iTween.Hash("z", 100f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true , "looptype" , iTween.LoopType.pingPong));
		
		yield return new WaitForSeconds(6.1f);
		
		iTween.Stop(GameObject.Find("pin"));
		
		yield return new WaitForSeconds(0.3f);
		
		Sketch_1_onShape.SetActive(false);
		// Sketch 2 is the only one shown, and 2 is what gets saved.
		Sketch_2_onShape.SetActive(true);
		Sketch_3_onShape.SetActive(false);
		Sketch_4_onShape.SetActive(false);
		Sketch_5_onShape.SetActive(false);
		PlayerPrefs.SetInt("Sketch",2);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		iTween.ScaleTo(GameObject.Find("cd1"), iTween.Hash("x", 0.0f , "y" , 0.0f , "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(3.6f);
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("sketchs").GetComponent<AudioSource>().Stop();
		iTween.Stop(GameObject.Find("cd1"));
		
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = false;
		
		
		
		yield return new WaitForSeconds(0.3f);
		
		iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", 45f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.MoveTo(GameObject.Find("rad"), iTween.Hash("y", 0.75f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(2.7f);
		iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 3.36f, "y" , -2.23f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));

		yield return new WaitForSeconds(1.2f);
		iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10f, "time", 1f,  "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));

		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;

		yield return new WaitForSeconds(1.1f);
		
		// Every button except 2 comes back, with the matching glows below.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = true;
		
		
		Glow_1.SetActive(true);
		Glow_2.SetActive(false);
		Glow_3.SetActive(true);
		Glow_4.SetActive(true);
		Glow_5.SetActive(true);
		
		GameObject.Find ("ps").GetComponent <AudioSource>().Play()  ;
		
		GameObject.Find ("Hit1").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit2").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit3").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit4").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit5").GetComponent <ParticleSystem>().Play()  ;

	}
	
	/// <summary>
	/// Same sequence as Sketch_1_Display, for sketch 3.
	/// </summary>
	IEnumerator Sketch_3_Display(){
		GameObject.Find ("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find ("spirall").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = false;
		
		
		Glow_1.SetActive(false);
		Glow_2.SetActive(false);
		Glow_3.SetActive(false);
		Glow_4.SetActive(false);
		Glow_5.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		
		
		
		
		iTween.MoveTo(GameObject.Find("rad"), iTween.Hash("y", -1.1f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(2.7f);
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = true;
		
		iTween.ScaleTo(GameObject.Find("cd1"), iTween.Hash("x", 2.0f , "y" , 2.0f , "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		GameObject.Find ("sketchs").GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(2.7f);
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", -79f, "time", 6.1f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo(GameObject.Find("cd1"), iTween.Hash("z", 100f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true , "looptype" , iTween.LoopType.pingPong));
		
		yield return new WaitForSeconds(6.1f);
		
		iTween.Stop(GameObject.Find("pin"));
		
		yield return new WaitForSeconds(0.3f);
		
		Sketch_1_onShape.SetActive(false);
		Sketch_2_onShape.SetActive(false);
		// Sketch 3 is the only one shown, and 3 is what gets saved.
		Sketch_3_onShape.SetActive(true);
		Sketch_4_onShape.SetActive(false);
		Sketch_5_onShape.SetActive(false);
		PlayerPrefs.SetInt("Sketch",3);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		iTween.ScaleTo(GameObject.Find("cd1"), iTween.Hash("x", 0.0f , "y" , 0.0f , "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(3.6f);
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("sketchs").GetComponent<AudioSource>().Stop();
		iTween.Stop(GameObject.Find("cd1"));
		
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = false;
		
		
		
		yield return new WaitForSeconds(0.3f);
		
		iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", 45f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.MoveTo(GameObject.Find("rad"), iTween.Hash("y", 0.75f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(2.7f);
		iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 3.36f, "y" , -2.23f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
		
		yield return new WaitForSeconds(1.2f);
		iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10f, "time", 1f,  "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		
		yield return new WaitForSeconds(1.1f);
		
		// Every button except 3 comes back, with the matching glows below.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = true;
		
		
		Glow_1.SetActive(true);
		Glow_2.SetActive(true);
		Glow_3.SetActive(false);
		Glow_4.SetActive(true);
		Glow_5.SetActive(true);
		
		GameObject.Find ("ps").GetComponent <AudioSource>().Play()  ;
		
		GameObject.Find ("Hit1").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit2").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit3").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit4").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit5").GetComponent <ParticleSystem>().Play()  ;

	}
	
	/// <summary>
	/// Same sequence as Sketch_1_Display, for sketch 4.
	/// </summary>
	IEnumerator Sketch_4_Display(){
		GameObject.Find ("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find ("spirall").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = false;
		
		
		Glow_1.SetActive(false);
		Glow_2.SetActive(false);
		Glow_3.SetActive(false);
		Glow_4.SetActive(false);
		Glow_5.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		
		
		
		
		iTween.MoveTo(GameObject.Find("rad"), iTween.Hash("y", -1.1f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(2.7f);
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = true;
		
		iTween.ScaleTo(GameObject.Find("cd1"), iTween.Hash("x", 2.0f , "y" , 2.0f , "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		GameObject.Find ("sketchs").GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(2.7f);
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", -79f, "time", 6.1f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo(GameObject.Find("cd1"), iTween.Hash("z", 100f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true , "looptype" , iTween.LoopType.pingPong));
		
		yield return new WaitForSeconds(6.1f);
		
		iTween.Stop(GameObject.Find("pin"));
		
		yield return new WaitForSeconds(0.3f);
		
		Sketch_1_onShape.SetActive(false);
		Sketch_2_onShape.SetActive(false);
		Sketch_3_onShape.SetActive(false);
		// Sketch 4 is the only one shown, and 4 is what gets saved.
		Sketch_4_onShape.SetActive(true);
		Sketch_5_onShape.SetActive(false);
		PlayerPrefs.SetInt("Sketch",4);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		iTween.ScaleTo(GameObject.Find("cd1"), iTween.Hash("x", 0.0f , "y" , 0.0f , "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(3.6f);
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("sketchs").GetComponent<AudioSource>().Stop();
		iTween.Stop(GameObject.Find("cd1"));
		
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = false;
		
		
		
		yield return new WaitForSeconds(0.3f);
		
		iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", 45f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.MoveTo(GameObject.Find("rad"), iTween.Hash("y", 0.75f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(2.7f);
		iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 3.36f, "y" , -2.23f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
		
		yield return new WaitForSeconds(1.2f);
		iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10f, "time", 1f,  "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		
		yield return new WaitForSeconds(1.1f);
		
		// Every button except 4 comes back, with the matching glows below.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = true;
		
		
		Glow_1.SetActive(true);
		Glow_2.SetActive(true);
		Glow_3.SetActive(true);
		Glow_4.SetActive(false);
		Glow_5.SetActive(true);
		
		GameObject.Find ("ps").GetComponent <AudioSource>().Play()  ;
		
		GameObject.Find ("Hit1").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit2").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit3").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit4").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit5").GetComponent <ParticleSystem>().Play()  ;

	}
	
	/// <summary>
	/// Same sequence as Sketch_1_Display, for sketch 5.
	/// </summary>
	IEnumerator Sketch_5_Display(){
		GameObject.Find ("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find ("spirall").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = false;
		
		
		Glow_1.SetActive(false);
		Glow_2.SetActive(false);
		Glow_3.SetActive(false);
		Glow_4.SetActive(false);
		Glow_5.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		
		
		
		
		iTween.MoveTo(GameObject.Find("rad"), iTween.Hash("y", -1.1f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(2.7f);
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = true;
		
		iTween.ScaleTo(GameObject.Find("cd1"), iTween.Hash("x", 2.0f , "y" , 2.0f , "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		GameObject.Find ("sketchs").GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(2.7f);
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", -79f, "time", 6.1f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo(GameObject.Find("cd1"), iTween.Hash("z", 100f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true , "looptype" , iTween.LoopType.pingPong));
		
		yield return new WaitForSeconds(6.1f);
		
		iTween.Stop(GameObject.Find("pin"));
		
		yield return new WaitForSeconds(0.3f);
		
		Sketch_1_onShape.SetActive(false);
		Sketch_2_onShape.SetActive(false);
		Sketch_3_onShape.SetActive(false);
		Sketch_4_onShape.SetActive(false);
		// Sketch 5 is the only one shown, and 5 is what gets saved.
		Sketch_5_onShape.SetActive(true);
		
		PlayerPrefs.SetInt("Sketch",5);
		
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		iTween.ScaleTo(GameObject.Find("cd1"), iTween.Hash("x", 0.0f , "y" , 0.0f , "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(3.6f);
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("sketchs").GetComponent<AudioSource>().Stop();
		iTween.Stop(GameObject.Find("cd1"));
		
		GameObject.Find ("rod purple").GetComponent<Animator> ().enabled = false;
		
		
		
		yield return new WaitForSeconds(0.3f);
		
		iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", 45f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.MoveTo(GameObject.Find("rad"), iTween.Hash("y", 0.75f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(2.7f);
		iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 3.36f, "y" , -2.23f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
		
		yield return new WaitForSeconds(1.2f);
		iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10f, "time", 1f,  "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		
		yield return new WaitForSeconds(1.1f);
		
		// Every button except 5 comes back, with the matching glows below.
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = false;
		
		
		Glow_1.SetActive(true);
		Glow_2.SetActive(true);
		Glow_3.SetActive(true);
		Glow_4.SetActive(true);
		Glow_5.SetActive(false);
		
		GameObject.Find ("ps").GetComponent <AudioSource>().Play()  ;

		GameObject.Find ("Hit1").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit2").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit3").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit4").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit5").GetComponent <ParticleSystem>().Play()  ;

	}


	/// <summary>
	/// Every press plays the click and raises Machine by one, but only the presses that make it 1
	/// or 2 start a coroutine; from the third press on it keeps counting and nothing else happens.
	/// The two ifs cannot both be true in one call.
	/// </summary>
	public void Machine_Play_Btnn(){
		GameObject.Find ("clicks").GetComponent<AudioSource>().Play();
		Machine += 1;
		if (Machine == 1) {
			StartCoroutine(Machine1 ());
		}
		if(Machine == 2 ){
			StartCoroutine(Machine2());
		}
		
	}
	
	
	
	
	
	/// <summary>
	/// First machine step, 4.7 s long: the "off" button is disabled at 0.2 s, the main button
	/// switches to its On look at 0.3 s, "machine'" rises to y 2.55 over 4.2 s with the "ms" sound
	/// from 0.4 s, and the sound stops 0.1 s after the move.
	/// </summary>
	IEnumerator Machine1(){
		yield return new WaitForSeconds(0.1f);
		
		yield return new WaitForSeconds(0.1f);
		// Disabling "off" at the start keeps it unavailable for the whole step; Machine1 never
		// turns it back on, but Off_BtnCap does at its end.
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled = false;
		
		yield return new WaitForSeconds(0.1f);
		
		BtnGlow.SetActive(false);
		OffBtn.SetActive(false);
		OnBtn.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		GameObject.Find ("ms").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("machine'"), iTween.Hash("y", 2.55f, "time", 4.2f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(4.3f);
		GameObject.Find ("ms").GetComponent<AudioSource>().Stop();
		// Lighting the cap glow and enabling "off cap" is how this step hands control on to the
		// cap button.
		CapGlowBtn.SetActive(true);
		GameObject.Find ("off cap").GetComponent<tk2dButton> ().enabled = true;

	}
	
	
	
	/// <summary>
	/// Cap step, 8.3 s long: the cap button is locked at once, the machine comes down to y 1.7, the
	/// cap is stamped on, and the machine rises to y 6.12, after which the main button's glow and
	/// the "off" button come back.
	/// </summary>
	IEnumerator Off_BtnCap(){
		yield return new WaitForSeconds(0.1f);
		
		CapGlowBtn.SetActive(false);
		// Disabled as its first action, so the "off cap" button cannot start this step a second
		// time while it runs.
		GameObject.Find ("off cap").GetComponent<tk2dButton> ().enabled = false;
		CapOnBtn.SetActive(true);
		CapOffBtn.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		GameObject.Find ("ms").GetComponent<AudioSource>().Play();
		// The 2.7 s move is followed by a 4.2 s wait, so the machine rests at y 1.7 for about 1.5
		// s before the stamp sound and the cap appear.
		iTween.MoveTo(GameObject.Find("machine'"), iTween.Hash("y", 1.7f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(4.2f);
		GameObject.Find ("ms").GetComponent<AudioSource>().Stop();
		GameObject.Find("stamps").GetComponent<AudioSource>().Play();
		// teapotCap becomes visible together with the "stamps" sound and stays active; only the
		// sound is stopped 0.3 s later.
		teapotCap.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		CapOnBtn.SetActive(false);
		CapOffBtn.SetActive(true);
		GameObject.Find("stamps").GetComponent<AudioSource>().Stop();
		
		yield return new WaitForSeconds(0.1f);
		GameObject.Find ("ms").GetComponent<AudioSource>().Play();
		// The rise to y 6.12 is given 3.6 s, but the "ms" sound stops and the main button changes
		// back after 2.6 s, while the machine is still moving.
		iTween.MoveTo(GameObject.Find("machine'"), iTween.Hash("y", 6.12f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(2.6f);
		GameObject.Find ("ms").GetComponent<AudioSource>().Stop();
		BtnGlow.SetActive(true);
		OffBtn.SetActive(true);
		OnBtn.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		// "off" is enabled last, 0.1 s after the button look is restored, which brings back the
		// main button for the press that runs Machine2.
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled = true;
	}
	
	
	/// <summary>
	/// Second machine step, about 6 s long: it puts "cap (1)" in front, shows the On look, brings
	/// "rad" to y 0.75 over 3.6 s, then slides the sketch grid in and makes all five sketch buttons
	/// usable.
	/// </summary>
	IEnumerator Machine2(){
		yield return new WaitForSeconds(0.1f);
		// Sorting order 91 draws "cap (1)" in front of any sprite on the same sorting layer with a
		// lower order.
		GameObject.Find ("cap (1)").GetComponent<SpriteRenderer> ().sortingOrder = 91;

		yield return new WaitForSeconds(0.1f);

		yield return new WaitForSeconds(0.1f);
		// "off" is disabled here and Machine2 never re-enables it, so the main button stays
		// inactive after this step.
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled = false;
		
		yield return new WaitForSeconds(0.1f);
		
		BtnGlow.SetActive(false);
		OffBtn.SetActive(false);
		OnBtn.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		
		iTween.MoveTo(GameObject.Find("rad"), iTween.Hash("y", 0.75f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(3.6f);
		
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		// "Sketch Grid Buttond" slides to local x 0 with a bouncing ease over 1.6 s, and the
		// following wait lasts exactly as long, so the buttons are enabled only once the grid is
		// in place.
		iTween.MoveTo(GameObject.Find("Sketch Grid Buttond"), iTween.Hash("x", 0f , "time", 1.6f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
		
		
		yield return new WaitForSeconds(1.6f);
		
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		
		// Unlike the end of a sketch sequence, all five glows and all five buttons are turned on
		// here, since no sketch has been chosen yet.
		Glow_1.SetActive(true);
		Glow_2.SetActive(true);
		Glow_3.SetActive(true);
		Glow_4.SetActive(true);
		Glow_5.SetActive(true);
		
		GameObject.Find ("1s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("2s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("3s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("4s").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("5s").GetComponent<tk2dButton> ().enabled = true;
		
		GameObject.Find ("ps").GetComponent <AudioSource>().Play()  ;
		GameObject.Find ("Hit1").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit2").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit3").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit4").GetComponent <ParticleSystem>().Play()  ;
		GameObject.Find ("Hit5").GetComponent <ParticleSystem>().Play()  ;

	}
	
	
	/// <summary>
	/// The click and spiral always play; the level changes only when GameManager.Instance.Scene is
	/// 3, and in any other scene the press does nothing more.
	/// </summary>
	public void next(){
		GameObject.Find ("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find ("spiral").GetComponent <ParticleSystem>().Play()  ;
		if (GameManager.Instance.Scene == 3) {
			// The static SceneNumber is set to 17 before LoadLevel is called; static fields are
			// kept across level loads, so the value is still in place once "LoadingScene" has
			// loaded.
			LoadingScene.SceneNumber = 17;
			Application.LoadLevel("LoadingScene");
		}
		
	}
}
