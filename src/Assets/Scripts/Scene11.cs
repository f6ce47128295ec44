/*
 * Plays a short truck sequence. On start it plays a sound and particle burst, loops the clouds,
 * slides the sun and truck in with iTween, then bounces a play button into view. Pressing that
 * button calls truckMove, which drives the truck across. When that drive ends, iTween calls
 * truckForward, which drives the truck on and brings in a next button whose next handler picks the
 * following scene from GameManager.Instance.Scene. Every frame, Update shows the ribbon chosen by
 * the saved "Ribbon" preference and handles Escape. Objects are looked up by name on each use, so
 * the scene must contain them under exactly these names.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene11 : MonoBehaviour
{
	/// <summary>
	/// Five ribbon variants on the box. Update keeps exactly one of them active when the saved
	/// "Ribbon" value is between 1 and 5.
	/// </summary>
	public GameObject Ribbon_1_onBox;

	public GameObject Ribbon_2_onBox;

	public GameObject Ribbon_3_onBox;

	public GameObject Ribbon_4_onBox;

	public GameObject Ribbon_5_onBox;

	/// <summary>
	/// Deactivated by truckForward as soon as the first drive finishes.
	/// </summary>
	public GameObject truckbtn;

	private void Start()
	{
		// Forces a 3:2 camera aspect whatever the screen shape, so the fixed local positions used
		// by the tweens frame the same way on every device.
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TopCenter);
		// The same sound and seven "hit" particle burst is played again at the end of
		// truckForward.
		GameObject.Find("ps").GetComponent<AudioSource>().Play();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (2)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (3)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (4)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (5)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (6)").GetComponent<ParticleSystem>().Play();
		// The intro tweens are staged with waits, so they run in a coroutine instead of here.
		StartCoroutine(Start_Action());
	}

	private void Update()
	{
		// Escape returns to selection2. Single mode replaces this scene rather than adding to it.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SceneManager.LoadScene("selection2", LoadSceneMode.Single);
		}
		// The preference is read every frame. Values 1 to 5 turn on the matching ribbon and turn
		// the other four off; for example, Ribbon = 3 leaves only Ribbon_3_onBox visible. Any
		// other value, including the default 0 when the key was never saved, changes nothing, so
		// the ribbons keep the state the scene set.
		if (PlayerPrefs.GetInt("Ribbon") == 1)
		{
			Ribbon_1_onBox.SetActive(true);
			Ribbon_2_onBox.SetActive(false);
			Ribbon_3_onBox.SetActive(false);
			Ribbon_4_onBox.SetActive(false);
			Ribbon_5_onBox.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("Ribbon") == 2)
		{
			Ribbon_1_onBox.SetActive(false);
			Ribbon_2_onBox.SetActive(true);
			Ribbon_3_onBox.SetActive(false);
			Ribbon_4_onBox.SetActive(false);
			Ribbon_5_onBox.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("Ribbon") == 3)
		{
			Ribbon_1_onBox.SetActive(false);
			Ribbon_2_onBox.SetActive(false);
			Ribbon_3_onBox.SetActive(true);
			Ribbon_4_onBox.SetActive(false);
			Ribbon_5_onBox.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("Ribbon") == 4)
		{
			Ribbon_1_onBox.SetActive(false);
			Ribbon_2_onBox.SetActive(false);
			Ribbon_3_onBox.SetActive(false);
			Ribbon_4_onBox.SetActive(true);
			Ribbon_5_onBox.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Ribbon") == 5)
		{
			Ribbon_1_onBox.SetActive(false);
			Ribbon_2_onBox.SetActive(false);
			Ribbon_3_onBox.SetActive(false);
			Ribbon_4_onBox.SetActive(false);
			Ribbon_5_onBox.SetActive(true);
		}
	}

	private IEnumerator Start_Action()
	{
		yield return new WaitForSeconds(0.1f);
		// The clouds loop forever. Each moves to local x 7 over 7 s or 11 s and then restarts from
		// its start position, so the two drift at different speeds.
		iTween.MoveTo(GameObject.Find("cloud"), iTween.Hash("x", 7f, "time", 7f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		iTween.MoveTo(GameObject.Find("cloud (1)"), iTween.Hash("x", 7f, "time", 11f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		yield return new WaitForSeconds(0.1f);
		// The sun and the truck both arrive in 1.5 s while the tyres spin. The 1.5 s wait below
		// matches that time, so the tyres stop just as the truck reaches local x -12.42.
		iTween.MoveTo(GameObject.Find("sun"), iTween.Hash("x", 3.75f, "y", 2.57f, "time", 1.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
		iTween.MoveTo(GameObject.Find("truckItems"), iTween.Hash("x", -12.42f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateBy(GameObject.Find("tyre"), iTween.Hash("z", -90f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		iTween.RotateBy(GameObject.Find("tyre (1)"), iTween.Hash("z", -90f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		yield return new WaitForSeconds(1.5f);
		// From this point on the sun wobbles endlessly.
		iTween.ShakeRotation(GameObject.Find("sun"), iTween.Hash("z", 10f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		iTween.Stop(GameObject.Find("tyre"));
		iTween.Stop(GameObject.Find("tyre (1)"));
		yield return new WaitForSeconds(0.1f);
		// The play button bounces into place over 1 s. The 1.1 s wait lets it land before its
		// looping shake starts; truckMove stops that shake.
		iTween.MoveTo(GameObject.Find("truck_play_Btn"), iTween.Hash("x", 3f, "y", -2.01f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
		yield return new WaitForSeconds(1.1f);
		iTween.ShakeRotation(GameObject.Find("truck_play_Btn"), iTween.Hash("z", -10f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
	}

	/// <summary>
	/// Handler for the play button. It plays the click and engine sounds and the hit burst, stops
	/// the button's shake, then drives truckItems to local x -1.54 over 7 s with the tyres
	/// spinning.
	/// </summary>
	public void truckMove()
	{
		GameObject.Find("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find("trucks").GetComponent<AudioSource>().Play();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (2)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (3)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (4)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (5)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (6)").GetComponent<ParticleSystem>().Play();
		iTween.Stop(GameObject.Find("truck_play_Btn"));
		// The oncomplete target is this component's gameObject, so truckForward is called here
		// rather than on truckItems when the 7 s move finishes.
		iTween.MoveTo(GameObject.Find("truckItems"), iTween.Hash("x", -1.54f, "time", 7f, "easetype", iTween.EaseType.linear, "islocal", true, "oncomplete", "truckForward", "oncompletetarget", gameObject));
		iTween.RotateBy(GameObject.Find("tyre"), iTween.Hash("z", -90f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		iTween.RotateBy(GameObject.Find("tyre (1)"), iTween.Hash("z", -90f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
	}

	/// <summary>
	/// Pauses the drive midway. It stops the engine sound, restarts the play button's shake and
	/// halts the truck and tyre tweens, leaving the truck where it is. Because the move is stopped,
	/// its oncomplete does not fire, so truckForward waits for another truckMove.
	/// </summary>
	public void truckStop()
	{
		GameObject.Find("trucks").GetComponent<AudioSource>().Stop();
		iTween.ShakeRotation(GameObject.Find("truck_play_Btn"), iTween.Hash("z", -10f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		iTween.Stop(GameObject.Find("truckItems"));
		iTween.Stop(GameObject.Find("tyre"));
		iTween.Stop(GameObject.Find("tyre (1)"));
	}

	/// <summary>
	/// Runs when the 7 s drive ends. It silences the sounds, hides truckbtn, drives the truck on to
	/// local x 2.5 in 1.5 s, then brings in the next button and plays the celebration burst.
	/// </summary>
	private IEnumerator truckForward()
	{
		GameObject.Find("clicks").GetComponent<AudioSource>().Stop();
		GameObject.Find("trucks").GetComponent<AudioSource>().Stop();
		truckbtn.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find("truckItems"), iTween.Hash("x", 2.5f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateBy(GameObject.Find("tyre"), iTween.Hash("z", -90f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		iTween.RotateBy(GameObject.Find("tyre (1)"), iTween.Hash("z", -90f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		yield return new WaitForSeconds(1.5f);
		// The next button lands in 1 s. The two 1.1 s waits that follow delay the burst by about
		// 2.2 s.
		iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 3.6f, "y", -2.01f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
		yield return new WaitForSeconds(1.1f);
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("ps").GetComponent<AudioSource>().Play();
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (1)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (2)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (3)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (4)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (5)").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hit (6)").GetComponent<ParticleSystem>().Play();
		iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
	}

	/// <summary>
	/// Maps the GameManager scene value to a loading target: 1 gives 21, 2 gives 22 and 3 gives 23.
	/// SceneNumber is static and set before the load, so LoadingScene can read it after the switch.
	/// Any other value does nothing.
	/// </summary>
	public void next()
	{
		if (GameManager.Instance.Scene == 1)
		{
			LoadingScene.SceneNumber = 21;
			SceneManager.LoadScene("LoadingScene");
		}
		else if (GameManager.Instance.Scene == 2)
		{
			LoadingScene.SceneNumber = 22;
			SceneManager.LoadScene("LoadingScene");
		}
		else if (GameManager.Instance.Scene == 3)
		{
			LoadingScene.SceneNumber = 23;
			SceneManager.LoadScene("LoadingScene");
		}
	}
}
