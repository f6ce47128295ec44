/*
 * Plays a fixed, timed intro when the scene starts: text slides in with a sound and later leaves,
 * then music starts and the characters drift across over thirty seconds.
 */
using UnityEngine;
using System.Collections;

public class last_scene_script : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		// Forces a 3:2 aspect ratio on the main camera whatever the screen shape.
		Camera.main.aspect = 1.5f;
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find ("text"), iTween.Hash ("Position",new Vector3(0f,-2.24f,0f),"time", 1f,"islocal",true,"easetype","linear"));
		GameObject.Find ("text_sound").GetComponent<AudioSource> ().Play ();
		// The 3 s wait covers the 1 s slide-in plus 2 s on screen.
		yield return new WaitForSeconds(3f);
		iTween.MoveTo(GameObject.Find ("text"), iTween.Hash ("Position",new Vector3(0f,4.71f,0f),"time", 1f,"islocal",true,"easetype","linear"));
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Band-2").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo(GameObject.Find ("characters"), iTween.Hash ("Position",new Vector3(-22.75f,0f,0f),"time", 30f,"islocal",true,"easetype","linear"));
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void next_button_come() {
		// After 1 s, wait plays two particle effects and slides the object named next to local
		// (368, -47, 0).
		StartCoroutine ("wait");
	}
	IEnumerator wait () {
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Spiral").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("particle1").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",368f,"y",-47f,"z",0f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
	}

	public void gotonext(){

	}
}
