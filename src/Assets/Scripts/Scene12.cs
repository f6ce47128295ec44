/*
 * Runs a multi-step sequence driven by saved choices. Every frame, Update activates the sketch and
 * ribbon sprites that match the "Sketch" and "Ribbon" preferences. The coroutines form a chain:
 * each step disables the button it was reached through and enables only the next one.
 * ribbon_Deactive unlocks closebox1, each Close_Box step moves its piece into place and unlocks
 * the next, and Close_Box4 moves "Character move" and "Shapes" and then enables the Shapes
 * collider. Each step ends with the same spiral, sound and five-hit burst, and next plays that
 * burst before loading LoadingScene with SceneNumber 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene12 : MonoBehaviour
{
	/// <summary>
	/// Sketch sprites 1 to 5. Update activates the one matching the saved "Sketch" value.
	/// </summary>
	public GameObject Sketch_1_onShape;

	public GameObject Sketch_2_onShape;

	public GameObject Sketch_3_onShape;

	public GameObject Sketch_4_onShape;

	public GameObject Sketch_5_onShape;

	/// <summary>
	/// Ribbon sprites 1 to 5. Update activates the one matching "Ribbon", and ribbon_Deactive sends
	/// all five behind other sprites and disables their buttons.
	/// </summary>
	public GameObject Ribbon_1_onBox;

	public GameObject Ribbon_2_onBox;

	public GameObject Ribbon_3_onBox;

	public GameObject Ribbon_4_onBox;

	public GameObject Ribbon_5_onBox;

	/// <summary>
	/// Hint object. Each step hides it while its animation plays and shows it again once the next
	/// button is enabled.
	/// </summary>
	public GameObject ribbonhand;

	/// <summary>
	/// Hidden by ribbon_Deactive.
	/// </summary>
	public GameObject yellowribbon;

	/// <summary>
	/// Enabled only at the end of Close_Box4, together with the Shapes collider.
	/// </summary>
	public GameObject handpotdrag;

	/// <summary>
	/// Forces a 3:2 aspect and plays the opening burst. No sequence step starts here; the chain
	/// begins with ribbon_Deactive.
	/// </summary>
	private void Start()
	{
		Camera.main.aspect = 1.5f;
		GameObject.Find("ps").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SceneManager.LoadScene("selection2", LoadSceneMode.Single);
		}
		// These checks only activate sprites; nothing here turns one off. If a saved value changes
		// while the scene runs, both the old and the new sprite stay visible. Values outside 1 to
		// 5, including the default 0, show none.
		if (PlayerPrefs.GetInt("Sketch") == 1)
		{
			Sketch_1_onShape.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Sketch") == 2)
		{
			Sketch_2_onShape.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Sketch") == 3)
		{
			Sketch_3_onShape.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Sketch") == 4)
		{
			Sketch_4_onShape.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Sketch") == 5)
		{
			Sketch_5_onShape.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Ribbon") == 1)
		{
			Ribbon_1_onBox.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Ribbon") == 2)
		{
			Ribbon_2_onBox.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Ribbon") == 3)
		{
			Ribbon_3_onBox.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Ribbon") == 4)
		{
			Ribbon_4_onBox.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Ribbon") == 5)
		{
			Ribbon_5_onBox.SetActive(true);
		}
	}

	/// <summary>
	/// First step. Sorting order -1 sends all five ribbons behind other sprites, and disabling
	/// their tk2dButton components blocks further ribbon clicks, whichever ribbon is active. It
	/// then hides the hint and yellowribbon, shows the hint again after 0.5 s, and after another
	/// 0.5 s enables closebox1.
	/// </summary>
	private IEnumerator ribbon_Deactive()
	{
		GameObject.Find("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		Ribbon_1_onBox.GetComponent<SpriteRenderer>().sortingOrder = -1;
		Ribbon_2_onBox.GetComponent<SpriteRenderer>().sortingOrder = -1;
		Ribbon_3_onBox.GetComponent<SpriteRenderer>().sortingOrder = -1;
		Ribbon_4_onBox.GetComponent<SpriteRenderer>().sortingOrder = -1;
		Ribbon_5_onBox.GetComponent<SpriteRenderer>().sortingOrder = -1;
		Ribbon_1_onBox.GetComponent<tk2dButton>().enabled = false;
		Ribbon_2_onBox.GetComponent<tk2dButton>().enabled = false;
		Ribbon_3_onBox.GetComponent<tk2dButton>().enabled = false;
		Ribbon_4_onBox.GetComponent<tk2dButton>().enabled = false;
		Ribbon_5_onBox.GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		ribbonhand.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		yellowribbon.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		ribbonhand.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		// closebox1 becomes clickable only here, which is what places Close_Box1 after this step.
		GameObject.Find("closebox1").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("ps").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Disables closebox1 before moving it so it cannot be triggered twice. It then slides
	/// closebox1 to local (1.46, -0.86) in 1 s with the box sound. After 1.1 s it raises closebox2
	/// and enables its button.
	/// </summary>
	private IEnumerator Close_Box1()
	{
		GameObject.Find("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.1f);
		ribbonhand.SetActive(false);
		GameObject.Find("closebox1").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("box").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("closebox1"), iTween.Hash("x", 1.46f, "y", -0.86f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("box").GetComponent<AudioSource>().Stop();
		// Sorting order 7 brings closebox2 to the front once the first piece is in place.
		GameObject.Find("closebox2").GetComponent<SpriteRenderer>().sortingOrder = 7;
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		ribbonhand.SetActive(true);
		GameObject.Find("closebox2").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("ps").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Moves and rotates closebox2 together over 1 s to local (4.59, -0.56) at z 12.54 degrees,
	/// then enables closebox3. RotateTo sets an absolute angle, so the piece always ends in the
	/// same pose.
	/// </summary>
	private IEnumerator Close_Box2()
	{
		GameObject.Find("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.1f);
		ribbonhand.SetActive(false);
		GameObject.Find("closebox2").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("box").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("closebox2"), iTween.Hash("x", 4.59f, "y", -0.56f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo(GameObject.Find("closebox2"), iTween.Hash("z", 12.54f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("box").GetComponent<AudioSource>().Stop();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		ribbonhand.SetActive(true);
		GameObject.Find("closebox3").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("ps").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Raises closebox4 to sorting order 121 at the start of the 1 s tween rather than after it, so
	/// the last piece is already in front while closebox3 moves.
	/// </summary>
	private IEnumerator Close_Box3()
	{
		GameObject.Find("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.1f);
		ribbonhand.SetActive(false);
		GameObject.Find("closebox3").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("box").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("closebox3"), iTween.Hash("x", 2.8f, "y", -0.53f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo(GameObject.Find("closebox3"), iTween.Hash("z", -2.68f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		GameObject.Find("closebox4").GetComponent<SpriteRenderer>().sortingOrder = 121;
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("box").GetComponent<AudioSource>().Stop();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		ribbonhand.SetActive(true);
		GameObject.Find("closebox4").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("ps").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Last box step. After closebox4 lands, Shapes rises to local y 0.51 and "Character move"
	/// slides to x 2.52, both over 3.6 s with the walks sound. The 3.6 s wait matches that time.
	/// Then the two foot Animators are switched off to stop their animation, and the Shapes
	/// BoxCollider and handpotdrag are turned on.
	/// </summary>
	private IEnumerator Close_Box4()
	{
		GameObject.Find("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.1f);
		ribbonhand.SetActive(false);
		GameObject.Find("closebox4").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("box").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("closebox4"), iTween.Hash("x", 4f, "y", -1.29f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("box").GetComponent<AudioSource>().Stop();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find("Shapes"), iTween.Hash("y", 0.51f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.MoveTo(GameObject.Find("Character move"), iTween.Hash("x", 2.52f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
		GameObject.Find("walks").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(3.6f);
		GameObject.Find("walks").GetComponent<AudioSource>().Stop();
		GameObject.Find("foot-1pot").GetComponent<Animator>().enabled = false;
		GameObject.Find("front-footpot").GetComponent<Animator>().enabled = false;
		GameObject.Find("Shapes").GetComponent<BoxCollider>().enabled = true;
		handpotdrag.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("ps").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Plays the burst, then sets the static LoadingScene.SceneNumber to 0 before loading
	/// LoadingScene, so the loading scene reads 0 after the switch.
	/// </summary>
	public void next()
	{
		GameObject.Find("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
		LoadingScene.SceneNumber = 0;
		SceneManager.LoadScene("LoadingScene");
	}
}
