/*
 * Runs a short truck-driving scene built from timed iTween tweens, with sounds and seven "hit"
 * particle bursts at key moments. Start fires the opening effects and begins Start_Action, which
 * moves clouds, the sun and the truck group into place and then bounces in the play button.
 * truckMove drives the truck forward; when that move completes, iTween calls truckForward by name
 * on this gameObject, which hides truckbtn, moves the truck on and brings in the next button.
 * truckStop halts the drive and re-arms the play button, and next hands scene number 5 to the
 * loading scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene5 : MonoBehaviour
{
    public GameObject truckbtn;

   
    // Use this for initialization
    void Start()
    {

        // Forces a 3:2 camera aspect on any screen, so the fixed local x/y tween targets below
        // frame the same way.
        Camera.main.aspect = 1.5f;
        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hit (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hit (2)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hit (3)").GetComponent<ParticleSystem>().Play();

        GameObject.Find("hit (4)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hit (5)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hit (6)").GetComponent<ParticleSystem>().Play();

        // The tweens run in a coroutine so each stage can be staggered with WaitForSeconds.
        StartCoroutine(Start_Action());

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("selection2");
        }

    }
    IEnumerator Start_Action()
    {
        yield return new WaitForSeconds(0.1f);
        // LoopType.loop snaps each cloud back to its start and replays the move. Both clouds cover
        // the same path, so the 7 s and 11 s times give them different speeds.
        iTween.MoveTo(GameObject.Find("cloud"), iTween.Hash("x", 7f, "time", 7f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud (1)"), iTween.Hash("x", 7f, "time", 11f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));

        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(GameObject.Find("sun"), iTween.Hash("x", 3.75f, "y", 2.57f, "time", 1.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        // The truck group's 1.5 s move matches the 1.5 s wait below, so the tyres are stopped just
        // as the truck arrives.
        iTween.MoveTo(GameObject.Find("truckItems"), iTween.Hash("x",-12.42f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));

        // RotateBy with "speed" instead of "time", looped, keeps repeating -90 degree turns until
        // iTween.Stop is called on the tyre.
        iTween.RotateBy(GameObject.Find("tyre"), iTween.Hash("z", -90.0f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(GameObject.Find("tyre (1)"), iTween.Hash("z", -90.0f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));

        yield return new WaitForSeconds(1.5f);
        // This starts 1.6 s after the sun's bounce began (0.1 s + 1.5 s), so the 1.5 s bounce has
        // finished before the looping wobble begins.
        iTween.ShakeRotation(GameObject.Find("sun"), iTween.Hash("z", 10f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
        iTween.Stop(GameObject.Find("tyre"));
        iTween.Stop(GameObject.Find("tyre (1)"));

        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(GameObject.Find("truck_play_Btn"), iTween.Hash("x", 3f, "y", -2.01f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));

        // The 1.1 s wait outlasts the 1 s bounce, so the wobble starts only once the button has
        // landed.
        yield return new WaitForSeconds(1.1f);
        iTween.ShakeRotation(GameObject.Find("truck_play_Btn"), iTween.Hash("z", -10f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));



    }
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

        // Stops the looping wobble on the play button before the drive starts.
        iTween.Stop(GameObject.Find("truck_play_Btn"));
        // The 7 s move to x -1.54 names truckForward as its completion callback, sent to this
        // gameObject, so the second half of the drive begins only when this move finishes.
        iTween.MoveTo(GameObject.Find("truckItems"), iTween.Hash("x", -1.54f, "time", 7f, "easetype", iTween.EaseType.linear, "islocal", true, "oncomplete", "truckForward", "oncompletetarget", this.gameObject));
        iTween.RotateBy(GameObject.Find("tyre"), iTween.Hash("z", -90.0f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(GameObject.Find("tyre (1)"), iTween.Hash("z", -90.0f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
    }
    /// <summary>
    /// Stopping the truckItems tween cancels its move before completion, so truckForward does not
    /// follow. The button wobble is restarted so the player can press it again.
    /// </summary>
    public void truckStop()
    {
        GameObject.Find("trucks").GetComponent<AudioSource>().Stop();
        iTween.ShakeRotation(GameObject.Find("truck_play_Btn"), iTween.Hash("z", -10f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
        iTween.Stop(GameObject.Find("truckItems"));
        iTween.Stop(GameObject.Find("tyre"));
        iTween.Stop(GameObject.Find("tyre (1)"));
    }
    IEnumerator truckForward()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Stop();
        GameObject.Find("trucks").GetComponent<AudioSource>().Stop();
        // Hiding truckbtn keeps truckMove from being started again while the truck finishes its
        // drive.
        truckbtn.SetActive(false);
        yield return new WaitForSeconds(0.1f);


        yield return new WaitForSeconds(0.1f);
        // The 1.5 s move to x 2.5 matches the wait below, so the next button starts moving only
        // after the truck has arrived.
        iTween.MoveTo(GameObject.Find("truckItems"), iTween.Hash("x", 2.5f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        iTween.RotateBy(GameObject.Find("tyre"), iTween.Hash("z", -90.0f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(GameObject.Find("tyre (1)"), iTween.Hash("z", -90.0f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));

        yield return new WaitForSeconds(1.5f);

        iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 3.6f, "y", -2.01f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));

        // The 1.1 s wait lets the 1 s bounce of next-button finish before the effects and the
        // looping wobble begin.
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
    public void next()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Stop();
        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hit (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hit (2)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hit (3)").GetComponent<ParticleSystem>().Play();

        GameObject.Find("hit (4)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hit (5)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("hit (6)").GetComponent<ParticleSystem>().Play();

        // SceneNumber is set before the load because this object is destroyed with the scene,
        // while a static value survives the scene change.
        LoadingScene.SceneNumber = 5;
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
    }
}
