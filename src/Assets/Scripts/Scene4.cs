/*
 * Runs a timed, click-driven 2D animation of a machine line, from a conveyor carrying three mud
 * pieces through a motor, two handles and a funnel to filling a truck, then offers a button to
 * move on. Each IEnumerator step plays a burst of sounds and particles, hides its own glow,
 * disables its own tk2dButton and animates its part with Animator toggles and iTween tweens. Each
 * step ends by showing the next glow and enabling the next button, so the steps unlock strictly in
 * order: conveyor, motor, handle1, handle2, funnel, handle3. The last step brings in
 * "next-button", and next() then hands off to the loading scene. Most objects are looked up by
 * name with GameObject.Find on every use, so renaming or deactivating a scene object breaks the
 * step that uses it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


public class Scene4 : MonoBehaviour {
	
	/// <summary>
	/// Every entry must have an Animator, which the conveyor step switches on while the belt runs
	/// and off again one by one afterwards.
	/// </summary>
	public GameObject[] bolts;
	/// <summary>
	/// The three *_con objects are hidden and the matching *_ground objects are shown as each mud
	/// piece drops off the belt. GameObject.Find cannot locate inactive objects, so the ground
	/// pieces that start hidden are reachable only through these inspector references.
	/// </summary>
	public GameObject mud1_con;
	public GameObject mud2_con;
	public GameObject mud3_con;
	
	public GameObject mud1_ground;
	public GameObject mud2_ground;
	public GameObject mud3_ground;
	
	/// <summary>
	/// Glow objects mark which control is clickable next, and each step switches exactly one off
	/// and the next one on.
	/// </summary>
	public GameObject conveyer_glow;
	public GameObject con_onbtn;
	public GameObject con_offbtn;
	
	public GameObject motor_glow;
	public GameObject motor_onbtn;
	public GameObject motor_offbtn;
	
	public GameObject handle1_glow;
	public GameObject handle2_glow;
	public GameObject handle3_glow;
	
	public GameObject funnel_glow;
	public GameObject funnel_onbtn;
	public GameObject funnel_offbtn;


	// Use this for initialization
	void Start () {
		
		// A fixed aspect of 1.5 forces a 3:2 view whatever the screen's real shape.
		Camera.main.aspect = 1.5f;
		
		// The same audio and particle burst is repeated at the top of each button step. If any
		// named object is missing or inactive, Find returns null and the GetComponent call throws.
		GameObject.Find ("ps").GetComponent<AudioSource> ().Play ();	
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitmotor").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitfillmachine").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitlast").GetComponent<ParticleSystem>().Play();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			// Escape leaves this scene at any point, even in the middle of a running step, and
			// loads "selection2" in place of this scene.
			SceneManager.LoadScene ("selection2", LoadSceneMode.Single);
		}
	}

	/// <summary>
	/// First step of the chain. It runs the belt, drops the three mud pieces one after another,
	/// stops the belt and unlocks the motor button.
	/// </summary>
	IEnumerator conveyer_Belt_Btn1 () {
		GameObject.Find ("ps").GetComponent<AudioSource> ().Play ();	
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitmotor").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitfillmachine").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitlast").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("clicks").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.1f);	
		GameObject.Find ("conveyers").GetComponent<AudioSource> ().Play ();
		
		// The button is disabled before any waiting, so a second click during the sequence cannot
		// start another copy of the coroutine.
		GameObject.Find("offtn conveyer").GetComponent<tk2dButton>().enabled = false;
		conveyer_glow.SetActive(false);
		
		for (int i = 0; i < bolts.Length; i++) 
		{
			bolts[i].GetComponent<Animator>().enabled = true;
		}
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		// The three mud pieces move together for 1.5 s, matching the wait below. Each lands on the
		// slot the piece ahead held before: mud on belt2 ends at (-7.75, -0.33), and in the next
		// move mud on belt3 is sent to that same point.
		iTween.MoveTo(GameObject.Find ("mud on belt1"), iTween.Hash("x",-6.4f,"y",-1.9f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find ("mud on belt2"), iTween.Hash("x",-7.75f,"y",-0.33f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find ("mud on belt3"), iTween.Hash("x",-9.5f,"y", 1.36f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		// Waits 1.5 s for the move and then 0.5 s for the tilt, matching the tween times. The
		// piece is swapped for its ground copy only after it has visibly tipped over.
		yield return new WaitForSeconds (1.5f);
		iTween.RotateTo(GameObject.Find ("mud on belt1"), iTween.Hash("z",-0.4f,"time",0.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.5f);
		// Hiding the belt piece and showing its ground copy in the same frame avoids a frame where
		// both or neither are drawn.
		mud1_con.SetActive(false);
		mud1_ground.SetActive(true);
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		
		// Second advance: belt2 goes to its drop point and belt3 moves up into belt2's former
		// slot. The third advance below moves belt3 alone.
		iTween.MoveTo(GameObject.Find ("mud on belt2"), iTween.Hash("x",-7.33f,"y",-2.09f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find ("mud on belt3"), iTween.Hash("x",-7.75f,"y",-0.33f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (1.5f);
		iTween.RotateTo(GameObject.Find ("mud on belt2"), iTween.Hash("z",-1.03f,"time",0.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.5f);
		mud2_con.SetActive(false);		
		mud2_ground.SetActive(true);
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		
		iTween.MoveTo(GameObject.Find ("mud on belt3"), iTween.Hash("x",-6.91f,"y",-2.41f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (1.5f);
		iTween.RotateTo(GameObject.Find ("mud on belt3"), iTween.Hash("z",-4.77f,"time",0.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.5f);
		mud3_con.SetActive(false);		
		mud3_ground.SetActive(true);
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("conveyers").GetComponent<AudioSource> ().Stop ();

		// Each bolt animator stops 0.1 s after the previous one, with a motor particle hit each
		// time. Five bolts, for example, take 0.5 s before the motor unlocks.
		for (int i = 0; i < bolts.Length; i++) 
		{
			bolts[i].GetComponent<Animator>().enabled = false;
			yield return new WaitForSeconds (0.1f);

			GameObject.Find("hitmotor").GetComponent<ParticleSystem>().Play();
		}
		// Unlocks the next step by showing the motor glow and enabling the "motor_off" button that
		// Motor_Btn turns off again.
		motor_glow.SetActive(true);
		
		GameObject.Find("motor_off").GetComponent<tk2dButton>().enabled = true;
		
	}

	
	/// <summary>
	/// Starts the motor and wire animations, lets the motor sound run for about 1.7 s in total,
	/// then unlocks handle1.
	/// </summary>
	IEnumerator Motor_Btn () {
		GameObject.Find ("clicks").GetComponent<AudioSource> ().Play ();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitmotor").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitfillmachine").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitlast").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("motors").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.1f);

		motor_glow.SetActive(false);
		
		GameObject.Find("motor_off").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds (0.1f);
		// The motor and wire animators are switched on here and not switched off again in this
		// class, so they keep running for the rest of the scene.
		GameObject.Find("motor").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("wirered").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("motors").GetComponent<AudioSource> ().Stop ();
		
		handle1_glow.SetActive(true);
		
		GameObject.Find ("handle1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find("hitwheel1").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Turns handle1 and the fan, then starts the three mud background animations 1.5 s apart. The
	/// suction and fan sounds stop 6.2 s after the click, and then handle2 unlocks.
	/// </summary>
	IEnumerator Handle1_Btn () {
		GameObject.Find ("clicks").GetComponent<AudioSource> ().Play ();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitmotor").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitfillmachine").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitlast").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("mudsuck").GetComponent<AudioSource> ().Play ();
		GameObject.Find("fans").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.1f);

		handle1_glow.SetActive(false);
		
		GameObject.Find("handle1").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds (0.1f);
		// The handle1 animator is left running here and only disabled in Handle2_Btn.
		GameObject.Find("handle1").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds (0.2f);
		GameObject.Find("fan").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds (1.5f);
		GameObject.Find("mud1bg").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds (1.5f);
		GameObject.Find("mud2bg").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds (1.5f);
		GameObject.Find("mud3bg").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("mudsuck").GetComponent<AudioSource> ().Stop ();
		GameObject.Find("fans").GetComponent<AudioSource>().Stop();
		
		handle2_glow.SetActive(true);
		
		GameObject.Find ("handle2").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find("hitwheel2").GetComponent<ParticleSystem>().Play();
	}

	IEnumerator Handle2_Btn () {
		GameObject.Find ("clicks").GetComponent<AudioSource> ().Play ();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitmotor").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitfillmachine").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitlast").GetComponent<ParticleSystem>().Play();
		// The fan animation stops as soon as handle2 is clicked, before the 0.1 s wait.
		GameObject.Find("fan").GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds (0.1f);

		handle2_glow.SetActive(false);
		
		GameObject.Find("handle2").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("handle2").GetComponent<Animator>().enabled = true;
		// handle2 takes over from handle1 in the same frame, so only one of the two handles is
		// animated at a time.
		GameObject.Find("handle1").GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds (0.7f);
		
		// Pans the camera 6.44 units along local x over 1.5 s to bring the funnel area into view.
		// The funnel button is enabled only 0.2 s later, so it becomes clickable while the pan is
		// still moving.
		iTween.MoveTo(GameObject.Find ("tk2dCamera"), iTween.Hash("x",6.44f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		
		// The "garari" animation and the "gararis" sound started here keep running through the
		// funnel step and are stopped at its end.
		GameObject.Find("garari").GetComponent<Animator>().enabled = true;
		GameObject.Find("gararis").GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds (0.2f);
		
		funnel_glow.SetActive(true);
		
		GameObject.Find ("funnel_off").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find("hitfillmachine").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Pours mud through the funnel, grows "mud-layer-2", then stops everything started in
	/// Handle2_Btn and unlocks handle3.
	/// </summary>
	IEnumerator Funnel_Btn () {
		GameObject.Find ("clicks").GetComponent<AudioSource> ().Play ();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitmotor").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitfillmachine").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitlast").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds (0.1f);

		funnel_glow.SetActive(false);
		
		GameObject.Find("funnel_off").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("mud particle funnel").GetComponent<ParticleSystem>().Play();
		GameObject.Find("mudfalling").GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds (1.5f);
		// Grows the layer to a local y scale of 1 over 10 s. The 10.1 s wait lets the tween finish
		// before the pour is stopped.
		iTween.ScaleTo(GameObject.Find ("mud-layer-2"), iTween.Hash("y",1f,"time",10f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (10.1f);
		GameObject.Find("mud particle funnel").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("garari").GetComponent<Animator>().enabled = false;
		// The handle2 animator started in Handle2_Btn is only switched off here.
		GameObject.Find("handle2").GetComponent<Animator>().enabled = false;
		GameObject.Find("gararis").GetComponent<AudioSource>().Stop();
		GameObject.Find("mudfalling").GetComponent<AudioSource>().Stop();

		
		yield return new WaitForSeconds (0.5f);

		handle3_glow.SetActive(true);
		
		GameObject.Find ("handle3").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find("hitlast").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Final machine step. It runs the second pour, lowers and reshapes "mud-layer-2" while the
	/// truck's mud grows, stops all of it, then brings in the next button.
	/// </summary>
	IEnumerator Handle3_Btn () {
		GameObject.Find ("clicks").GetComponent<AudioSource> ().Play ();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("particles (2)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitmotor").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitwheel2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitfillmachine").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hitlast").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds (0.1f);
		
		handle3_glow.SetActive(false);
		
		GameObject.Find("handle3").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds (0.1f);
		GameObject.Find("handle3").GetComponent<Animator>().enabled = true;
		// Restarts the animation and sound that Funnel_Btn stopped, for the second pour.
		GameObject.Find("garari").GetComponent<Animator>().enabled = true;
		GameObject.Find("gararis").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.7f);
		
		GameObject.Find("mud particle funnel (1)").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds (1.5f);
		
		GameObject.Find("mudfillingtruck").GetComponent<AudioSource>().Play();
		
		// All three tweens last 7 s and run together, so the layer shrinks as the truck fills. The
		// 7.2 s wait lets them finish before the particles and sounds stop.
		iTween.MoveTo(GameObject.Find ("mud-layer-2"), iTween.Hash("y",-0.42872f,"time",7f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.ScaleTo(GameObject.Find ("mud-layer-2"), iTween.Hash("x",0.2873446f,"y",0.3466204f,"time",7f,"easetype",iTween.EaseType.linear,"islocal",true));
		// Only the truck's y scale changes, to 1.2, so it grows in height alone.
		iTween.ScaleTo(GameObject.Find ("mud truck"), iTween.Hash("y",1.2f,"time",7f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (7.2f);
		GameObject.Find("mud particle funnel (1)").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("handle3").GetComponent<Animator>().enabled = false;
		GameObject.Find("garari").GetComponent<Animator>().enabled = false;
		GameObject.Find("gararis").GetComponent<AudioSource>().Stop();
		GameObject.Find("mudfillingtruck").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds (0.2f);
		
		// Moves the button into view over 1 s with a bounce. The 1.1 s wait keeps the looping
		// shake from starting until the move has ended.
		iTween.MoveTo(GameObject.Find ("next-button"), iTween.Hash("x",2.23f,"y",-1.5f,"time",1f,"easetype",iTween.EaseType.easeInOutBounce,"islocal",true));
		yield return new WaitForSeconds (1.1f);
		// With LoopType.loop the shake repeats until the scene is left.
		iTween.ShakeRotation(GameObject.Find ("next-button"), iTween.Hash("z",-10f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));

	}

	/// <summary>
	/// Public entry point that leaves the scene. The scene number is written to the static field
	/// before LoadScene, so the value is already set when the loading scene loads.
	/// </summary>
	public void next () {
		GameObject.Find ("clicks").GetComponent<AudioSource> ().Play ();
		LoadingScene.SceneNumber = 4;
		SceneManager.LoadScene ("LoadingScene");
	}

}
