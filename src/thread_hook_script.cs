/*
 * Runs a timed scene for the jewellery choices stored in GameManager.Instance. Awake shows the
 * chosen stand and piece, and Start plays an intro, slides the stands in and enables the hook
 * button. That button's handler moves h_t_machine, and an iTween completion callback then shows
 * the on button. Pressing it runs machine_working, which makes two passes over the piece along a
 * path set by bracelet or necklace type, lifts the stands away and starts wait to reveal the next
 * button. Scene objects are looked up by name on each use, so renaming one breaks that step.
 */
using UnityEngine;
using System.Collections;

public class thread_hook_script : MonoBehaviour {

	/// <summary>
	/// Each array is indexed directly by a GameManager value, so its length must exceed the largest
	/// value used: the selected_* fields index the selection arrays and store_material the
	/// gold_silver ones.
	/// </summary>
	public GameObject[] select_jewllery_stand;
	public GameObject[] b_selected;
	public GameObject[] n_selected;
	public GameObject[] b1_gold_silver_stand;
	public GameObject[] b2_gold_silver_stand;
	public GameObject[] n1_gold_silver_stand;
	public GameObject[] n2_gold_silver_stand;
	public GameObject[] select_jewllery_h_t;
	public GameObject[] b_h_gold_silver;
	public GameObject[] n_t_gold_silver;

	void Awake () {
		// All three selections are shown unconditionally, so a value of 0 activates element 0 of
		// its array.
		select_jewllery_stand [GameManager.Instance.selected_jewlery].SetActive (true);
		b_selected [GameManager.Instance.selected_braslet].SetActive (true);
		n_selected [GameManager.Instance.selected_neclus].SetActive (true);
		// Bracelet values are tested before necklace values, so a necklace stand is chosen only
		// when selected_braslet is neither 1 nor 2; with braslet 1 and neclus 2,
		// b1_gold_silver_stand wins. Start, h_t_button and machine_working repeat this order.
		if (GameManager.Instance.selected_braslet == 1) {
			b1_gold_silver_stand [GameManager.Instance.store_material].SetActive (true);
		} else if (GameManager.Instance.selected_braslet == 2) {
			b2_gold_silver_stand [GameManager.Instance.store_material].SetActive (true);
		} else if (GameManager.Instance.selected_neclus == 1) {
			n1_gold_silver_stand [GameManager.Instance.store_material].SetActive (true);
		} else if (GameManager.Instance.selected_neclus == 2) {
			n2_gold_silver_stand [GameManager.Instance.store_material].SetActive (true);
		}
	}
	// Use this for initialization
	IEnumerator Start () {
		// Forces a 3:2 camera aspect ratio before the intro runs.
		Camera.main.aspect = 1.5f;
		// Only values 1 and 2 play an intro, each with its own text and sound objects; any other
		// value goes straight to the shared 1 s delay. Each intro takes 5 s: a 1 s wait, a 1 s
		// slide in, 2 s on screen, then a 1 s slide out covered by the last wait.
		if (GameManager.Instance.selected_jewlery == 1) {
			yield return new WaitForSeconds (1f);
			iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("Position", new Vector3 (0f, -2.24f, 0f), "time", 1f, "islocal", true, "easetype", "linear"));
			GameObject.Find ("text_sound").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (3f);
			iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("Position", new Vector3 (0f, 4.71f, 0f), "time", 1f, "islocal", true, "easetype", "linear"));
			yield return new WaitForSeconds (1f);
		} else if (GameManager.Instance.selected_jewlery == 2) {
			yield return new WaitForSeconds (1f);
			iTween.MoveTo (GameObject.Find ("text (1)"), iTween.Hash ("Position", new Vector3 (0f, -2.24f, 0f), "time", 1f, "islocal", true, "easetype", "linear"));
			GameObject.Find ("text_sound (1)").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (3f);
			iTween.MoveTo (GameObject.Find ("text (1)"), iTween.Hash ("Position", new Vector3 (0f, 4.71f, 0f), "time", 1f, "islocal", true, "easetype", "linear"));
			yield return new WaitForSeconds (1f);
		}
		// The stands take 2 s to arrive, but the hook button appears after 1 s, while they are
		// still moving.
		yield return new WaitForSeconds (1f);
		iTween.MoveTo(GameObject.Find ("stands"), iTween.Hash ("Position",new Vector3(0.16f,-0.85f,0f),"time",2f,"islocal",true,"easetype","linear"));
		GameObject.Find ("melting_machine").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Canvas").transform.Find ("hook_button").gameObject.SetActive (true);
		select_jewllery_h_t [GameManager.Instance.selected_jewlery].SetActive (true);
		// Both bracelet branches enable the same b_h_gold_silver entry and both necklace branches
		// the same n_t_gold_silver entry; splitting them keeps the order used in Awake. Only the
		// SpriteRenderer is enabled, not the GameObject.
		if (GameManager.Instance.selected_braslet == 1) {
			b_h_gold_silver [GameManager.Instance.store_material].GetComponent<SpriteRenderer> ().enabled = true;
		} else if (GameManager.Instance.selected_braslet == 2) {
			b_h_gold_silver [GameManager.Instance.store_material].GetComponent<SpriteRenderer> ().enabled = true;
		} else if (GameManager.Instance.selected_neclus == 1) {
			n_t_gold_silver [GameManager.Instance.store_material].GetComponent<SpriteRenderer> ().enabled = true;
		} else if (GameManager.Instance.selected_neclus == 2) {
			n_t_gold_silver [GameManager.Instance.store_material].GetComponent<SpriteRenderer> ().enabled = true;
		}
		yield return new WaitForSeconds (1f);
		// The melting sound started before the stands moved plays through the two 1 s waits, 2 s
		// in all.
		GameObject.Find ("melting_machine").GetComponent<AudioSource> ().Stop ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Hides the hook button that Start showed, so it cannot start this sequence again while it
	/// runs.
	/// </summary>
	public void h_t_button() {
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("melting_machine").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("picking_sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Canvas").transform.Find ("hook_button").gameObject.SetActive (false);
		// Children 0 and 1 of the chosen stand are revealed, so each stand object needs at least
		// two children with SpriteRenderers. All four branches send h_t_machine to the same point;
		// only the revealed stand differs.
		if (GameManager.Instance.selected_braslet == 1) {
			b1_gold_silver_stand [GameManager.Instance.store_material].transform.GetChild(0).GetComponent<SpriteRenderer> ().enabled = true;
			b1_gold_silver_stand [GameManager.Instance.store_material].transform.GetChild(1).GetComponent<SpriteRenderer> ().enabled = true;
			// oncomplete makes iTween call active_button by name on this object when the 1 s
			// bounce move ends, so renaming that method breaks the chain.
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(3.51f,2.6f,0f),"time", 1f,"islocal",true,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","active_button","oncompletetarget",gameObject));
		} else if (GameManager.Instance.selected_braslet == 2) {
			b2_gold_silver_stand [GameManager.Instance.store_material].transform.GetChild(0).GetComponent<SpriteRenderer> ().enabled = true;
			b2_gold_silver_stand [GameManager.Instance.store_material].transform.GetChild(1).GetComponent<SpriteRenderer> ().enabled = true;
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(3.51f,2.6f,0f),"time", 1f,"islocal",true,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","active_button","oncompletetarget",gameObject));
		} else if (GameManager.Instance.selected_neclus == 1) {
			n1_gold_silver_stand [GameManager.Instance.store_material].transform.GetChild(0).GetComponent<SpriteRenderer> ().enabled = true;
			n1_gold_silver_stand [GameManager.Instance.store_material].transform.GetChild(1).GetComponent<SpriteRenderer> ().enabled = true;
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(3.51f,2.6f,0f),"time", 1f,"islocal",true,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","active_button","oncompletetarget",gameObject));
		} else if (GameManager.Instance.selected_neclus == 2) {
			n2_gold_silver_stand [GameManager.Instance.store_material].transform.GetChild(0).GetComponent<SpriteRenderer> ().enabled = true;
			n2_gold_silver_stand [GameManager.Instance.store_material].transform.GetChild(1).GetComponent<SpriteRenderer> ().enabled = true;
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(3.51f,2.6f,0f),"time", 1f,"islocal",true,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","active_button","oncompletetarget",gameObject));
		}
	}
	/// <summary>
	/// Runs as the completion callback of the h_t_button move. It puts the machine in its ready
	/// state by showing the on button and indicator and hiding on_png, the reverse of what machine
	/// does.
	/// </summary>
	IEnumerator active_button(){
		GameObject.Find ("melting_machine").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("picking_sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Canvas").transform.Find ("on").gameObject.SetActive (true);
		GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("on_png").GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds(1f);

	}
	/// <summary>
	/// Undoes the ready state shown by active_button and starts the work sequence by name; the
	/// melting sound keeps playing until wait stops it.
	/// </summary>
	public void machine() {
		GameObject.Find ("Canvas").transform.Find ("on").gameObject.SetActive (false);
		GameObject.Find ("indicator").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("on_png").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("melting_machine").GetComponent<AudioSource> ().Play ();
		StartCoroutine ("machine_working");
	}
	IEnumerator machine_working() {
		// Bracelet branches make two press strokes: a 1.5 s slide, 0.3 s down to y 2.334 and 0.3 s
		// back up to 2.6, with sound and Hit_03 particles on each upstroke. The two bracelet types
		// differ only in stroke x positions. Time before wait starts: (1.5 + 0.3 + 0.3) × 2 + 1 +
		// 1.5 = 6.7 s.
		if (GameManager.Instance.selected_braslet == 1) {
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(2.06f,2.6f,0f),"time", 1.5f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1.5f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(2.06f,2.334f,0f),"time", .3f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(2.06f,2.6f,0f),"time", .3f,"islocal",true,"easetype","linear"));
			GameObject.Find("picking_sound").GetComponent<AudioSource>().Play();
			GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("particle1").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(-1.718f,2.6f,0f),"time", 1.5f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1.5f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(-1.718f,2.334f,0f),"time", .3f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(-1.718f,2.6f,0f),"time", .3f,"islocal",true,"easetype","linear"));
			GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("particle1").GetComponent<AudioSource> ().Play ();
			GameObject.Find("picking_sound").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(-5.59f,2.6f,0f),"time", 1.5f,"islocal",true,"easetype","linear"));
			// Only 1 s of the 1.5 s exit move is waited, so the stands start rising during the
			// last 0.5 s while h_t_machine is still moving.
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(GameObject.Find("stands"), iTween.Hash ("Position",new Vector3(0.16f,5.81f,0f),"time",2f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1.5f);
			// Starts the same reveal that next_button_come triggers.
			StartCoroutine ("wait");
		} else if (GameManager.Instance.selected_braslet == 2) {
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(2.18f,2.6f,0f),"time", 1.5f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1.5f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(2.18f,2.334f,0f),"time", .3f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(2.18f,2.6f,0f),"time", .3f,"islocal",true,"easetype","linear"));
			GameObject.Find("picking_sound").GetComponent<AudioSource>().Play();
			GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("particle1").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(-1.868f,2.6f,0f),"time", 1.5f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1.5f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(-1.868f,2.334f,0f),"time", .3f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(-1.868f,2.6f,0f),"time", .3f,"islocal",true,"easetype","linear"));
			GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("particle1").GetComponent<AudioSource> ().Play ();
			GameObject.Find("picking_sound").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(-5.59f,2.6f,0f),"time", 1.5f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(GameObject.Find("stands"), iTween.Hash ("Position",new Vector3(0.16f,5.81f,0f),"time",2f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1.5f);
			StartCoroutine ("wait");
		} else if (GameManager.Instance.selected_neclus == 1) {
			// Necklace branches use two drill passes instead of press strokes: at each point the
			// needle Animator runs for 1.5 s with the drill sound, then Hit_03 fires. Time before
			// wait starts: (1.5 + 1.5 + 0.3) × 2 + 1 + 1.5 = 9.1 s.
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(1.5f,2.9f,0f),"time", 1.5f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1.5f);
			// The Animator is enabled only for the 1.5 s drill time, so the needle animates only
			// between these two lines.
			GameObject.Find ("needle").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("drill_machine").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(1.5f);
			GameObject.Find ("needle").GetComponent<Animator> ().enabled = false;
			GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("particle1").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(-1.17f,2.9f,0f),"time", 1.5f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1.5f);
			GameObject.Find ("needle").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("drill_machine").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(1.5f);
			GameObject.Find ("needle").GetComponent<Animator> ().enabled = false;
			GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("particle1").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(-5.59f,2.9f,0f),"time", 1.5f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(GameObject.Find("stands"), iTween.Hash ("Position",new Vector3(0.16f,5.81f,0f),"time",2f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1.5f);
			StartCoroutine ("wait");
		} else if (GameManager.Instance.selected_neclus == 2) {
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(1.71f,2.77f,0f),"time", 1.5f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1.5f);
			GameObject.Find ("needle").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("drill_machine").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(1.5f);
			GameObject.Find ("needle").GetComponent<Animator> ().enabled = false;
			GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("particle1").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(-1.41f,2.77f,0f),"time", 1.5f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1.5f);
			GameObject.Find ("needle").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("drill_machine").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(1.5f);
			GameObject.Find ("needle").GetComponent<Animator> ().enabled = false;
			GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("particle1").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find ("h_t_machine"), iTween.Hash ("Position",new Vector3(-5.59f,2.77f,0f),"time", 1.5f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(GameObject.Find ("stands"), iTween.Hash ("Position",new Vector3(0.16f,5.81f,0f),"time",2f,"islocal",true,"easetype","linear"));
			yield return new WaitForSeconds(1.5f);
			StartCoroutine ("wait");
		}
	}
	/// <summary>
	/// Public entry to the reveal that machine_working also ends with; calling it during the
	/// sequence starts a second wait coroutine.
	/// </summary>
	public void next_button_come() {
		StartCoroutine ("wait");
	}
	/// <summary>
	/// Stops the melting sound first, because machine() left it playing through the whole work
	/// sequence.
	/// </summary>
	IEnumerator wait () {
		GameObject.Find ("melting_machine").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("particle1").GetComponent<AudioSource> ().Play ();
        // This call passes x, y and z as separate keys instead of a Position vector; islocal makes
        // them local coordinates.
        iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",368f,"y",-47f,"z",0f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
	}
	/// <summary>
	/// Only plays the click sound.
	/// </summary>
	public void gotonext(){
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
	}
}
