/*
 * Reacts when an object named "Shapes" enters this trigger: Shapes stops being draggable and is
 * carried in the "handss" object to a fixed spot, a character walks across with footstep animation
 * and sound, and effects play before and after. Dragging is then restored and Shapes is reparented
 * to the pot-position object. Every object is looked up by name with GameObject.Find, so each must
 * exist and be active when its step runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Scene12Collider : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector: handpotdrag is hidden at the start of the sequence, and hand2potdrag
    /// and PotCollider are shown at its end.
    /// </summary>
    public GameObject movecharacter,handpotdrag,hand2potdrag,PotCollider;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void OnTriggerEnter(Collider other)
    {
        // Matches by name only, so any collider named "Shapes" starts the sequence, and entering
        // again starts it again.
        if(other.gameObject.name=="Shapes")
        {
            Destroy(GameObject.Find("Shapes").GetComponent<Drag>());
            StartCoroutine(ShapePosition());
          
        }
    }
    IEnumerator ShapePosition()
    {
        // Destroy takes effect at the end of the frame, so this short wait lets the Drag removal
        // finish before Shapes is reparented.
        yield return new WaitForSeconds(.1f);
        GameObject.Find("Shapes").transform.parent = GameObject.Find("handss").transform;
        handpotdrag.SetActive(false);
        // Because "islocal" is true, x -1.26 and y 1.6 are relative to the new parent "handss".
        iTween.MoveTo(GameObject.Find("Shapes"), iTween.Hash("x", -1.26f,"y",1.6f, "time", 1f, "easetype", iTween.EaseType.linear,"islocal",true));
        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
        // Waits 1.1 s, which covers the 1 s move above plus a short margin.
        yield return new WaitForSeconds(1.1f);
        GameObject.Find("walks").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("Character move"), iTween.Hash("x", 1.46f, "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("foot-1pot").GetComponent<Animator>().enabled = true;
        GameObject.Find("front-footpot").GetComponent<Animator>().enabled = true;
        // Matches the 1.6 s walk tween, so the footsteps and walk animation stop as the move ends.
        yield return new WaitForSeconds(1.6f);
        GameObject.Find("walks").GetComponent<AudioSource>().Stop();
        GameObject.Find("foot-1pot").GetComponent<Animator>().enabled = false;
        GameObject.Find("front-footpot").GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(.2f);
        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
        hand2potdrag.SetActive(true);
        // Adds a new Drag component, so dragging restarts from that component's default state.
        GameObject.Find("Shapes").AddComponent<Drag>();
        PotCollider.SetActive(true);
        GameObject.Find("Shapes").transform.parent = GameObject.Find("colliderforpotposition").transform;
    }
}
