/*
 * When an object named "Shapes" enters this object's trigger, its Drag component is removed and a
 * coroutine plays a timed scene sequence: effects burst, Shapes moves and scales into place,
 * sprite sorting orders change, a character walks, a background object is destroyed, a band
 * scrolls to music, and a next button drops in and shakes. Each step looks up its objects by name
 * with GameObject.Find, so renaming or removing any of them makes that step throw and ends the
 * coroutine there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ScenetwelvesecondPotDrag : MonoBehaviour
{

	public GameObject hand2potdrag;

	// Use this for initialization
	void Start()
	{


	}

	// Update is called once per frame
	void Update()
	{

	}
	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.name == "Shapes")
		{
			// Removing Drag keeps the player from pulling Shapes while the tweens below move it
			// into place.
			Destroy(GameObject.Find("Shapes").GetComponent<Drag>());

			StartCoroutine(ShapePosition());

		}
	}
	IEnumerator ShapePosition()
	{
		hand2potdrag.SetActive(false);

		// The hand object is hidden at once, while the effects and tweens wait one short beat.
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("ps").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();

		// Move and scale both take 1 second in local space, and the 1.1 second wait after them
		// lets both finish before the sorting orders change.
		iTween.MoveTo(GameObject.Find("Shapes"), iTween.Hash("x", 0.52f, "y", -0.07f,
			   "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(GameObject.Find("Shapes"), iTween.Hash("x", 0.4763037f, "y", 0.5179774f,
			   "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(1.1f);

		// The new orders layer the parts from back to front: eyeball 276, back hand, lens and back
		// foot 277, body and front foot 278, closed eyes 279, and front hand 300 on top.
		GameObject.Find("back-handp").GetComponent<SpriteRenderer>().sortingOrder = 277;
		GameObject.Find("front-handp").GetComponent<SpriteRenderer>().sortingOrder = 300;

		GameObject.Find("eyeball").GetComponent<SpriteRenderer>().sortingOrder = 276;
		GameObject.Find("bodypot").GetComponent<SpriteRenderer>().sortingOrder = 278;
		GameObject.Find("lense").GetComponent<SpriteRenderer>().sortingOrder = 277;
		GameObject.Find("foot-1pot").GetComponent<SpriteRenderer>().sortingOrder = 277;
		GameObject.Find("front-footpot").GetComponent<SpriteRenderer>().sortingOrder = 278;
		GameObject.Find("close-eyes").GetComponent<SpriteRenderer>().sortingOrder = 279;

		yield return new WaitForSeconds(0.1f);

		GameObject.Find("walks").GetComponent<AudioSource>().Play();
		// The walk tween lasts 3.6 seconds but the wait below is 4.2 seconds, so the walk sound
		// and foot animators run about 0.6 seconds past the end of the move.
		iTween.MoveTo(GameObject.Find("Character move"), iTween.Hash("x", -6f, "time", 3.6f,
			  "easetype", iTween.EaseType.linear, "islocal", true));
		GameObject.Find("foot-1pot").GetComponent<Animator>().enabled = true;
		GameObject.Find("front-footpot").GetComponent<Animator>().enabled = true;

		yield return new WaitForSeconds(4.2f);

		GameObject.Find("walks").GetComponent<AudioSource>().Stop();
		GameObject.Find("foot-1pot").GetComponent<Animator>().enabled = false;
		GameObject.Find("front-footpot").GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds(0.1f);

		GameObject.Find("ps").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();


		yield return new WaitForSeconds(0.2f);
		Destroy(GameObject.Find("b.g27 (1)"));
		yield return new WaitForSeconds(0.2f);

		GameObject.Find("Band-2").GetComponent<AudioSource>().Play();
		// With loop type loop, the 27 second move restarts from its start each time it ends. The
		// 27 second wait covers one pass, and the scrolling goes on after the coroutine moves past
		// it.
		iTween.MoveTo(GameObject.Find("charactersBand"), iTween.Hash("x", -25.41f,
		"time", 27f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
		yield return new WaitForSeconds(27f);

		iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 2.73f, "y", -2.3f,
		  "time", 1f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
		yield return new WaitForSeconds(1.1f);
		GameObject.Find("ps").GetComponent<AudioSource>().Play();
		GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();

		// This shake loops with no end and is still running when the coroutine finishes.
		iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10f, "time", 1f,
	   "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));

	}
	/// <summary>
	/// This move is set by a speed of 20 units per second rather than a fixed time, so its length
	/// depends on how far charactersBand is from x = -22.41.
	/// </summary>
	IEnumerator Band_Character()
	{

		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find("charactersBand"), iTween.Hash("x", -22.41f,
				"speed", 20, "easetype", iTween.EaseType.linear, "islocal", true));

	}
}
