/*
 * Runs a scene in which the player presses a button and then holds a pedal, three times in a row,
 * with each round cross-fading one sprite into the next. The button coroutines reveal a demo
 * object and enable a pedal button. The pedal Play and Stop methods start or pause animators,
 * sound and one of three round flags. Update checks those flags each frame and moves two shared
 * alpha values, reverse and fill, in opposite directions; when reverse reaches zero it resets
 * both, clears the flag and unlocks the next button. After the third round it brings next-button
 * into view, and next picks the loading target from GameManager.Instance.Scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Scene7 : MonoBehaviour
{

    /// <summary>
    /// Shape1demo is hidden until Shape1_Btn switches it on once the first button has been pressed.
    /// </summary>
    public GameObject Shape1demo;
    public GameObject Shape2demo;
    public GameObject finalshape;

    /// <summary>
    /// Highlights that show which control to press next: each is turned off when its button is
    /// used, and the next one is turned on when a fade completes.
    /// </summary>
    public GameObject glowBtn1;
    public GameObject glowBtn2;
    public GameObject glowBtn3;
    /// <summary>
    /// The pedal highlight is lit before each round and on every release, and hidden while the
    /// pedal is held and when a round completes.
    /// </summary>
    public GameObject glowPedal;
    bool ballfill, ballless;
    bool shape1fill, shape1less;
    bool shape2fill, shape2less;
    bool shape3fill, shape3less;
    /// <summary>
    /// Per-round pedal visuals; rounds two and three switch theirs on in the button coroutine, and
    /// each is switched off when its fade completes.
    /// </summary>
    public GameObject pedalBtn1Shape;
    public GameObject pedalBtn2Shape;
    public GameObject pedalBtn3Shape;

    /// <summary>
    /// Alpha of the outgoing sprite, shared by all three rounds. Releasing the pedal leaves it
    /// untouched, so pressing again resumes the fade where it paused.
    /// </summary>
    float reverse = 1f;
    /// <summary>
    /// Alpha of the incoming sprite; it starts at 0.01 for the first round, and each completion
    /// resets it to 0.001 for the next.
    /// </summary>
    float fill = 0.01f;
    // Use this for initialization
    void Start()
    {
        // Forces a 3:2 view so the scene is framed with the same proportions on any screen.
        Camera.main.aspect = 3.0f / 2.0f;
        // Plays the opening sound and every effect once on entry; the same particle systems are
        // replayed as rounds progress.
        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("mudparticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
        GameObject.Find("part_thrd").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hitp").GetComponent<ParticleSystem>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();

    }

    // Update is called once per frame
    void Update()
    {
        // Escape returns to selection2 at any moment, including partway through a fade.
        if (Input.GetKeyDown(KeyCode.Escape))
            SceneManager.LoadScene("selection2");

        // Round one: while the pedal is held, shaperound fades out and shape1 fades in by 0.001
        // alpha per frame. Starting from 1, reverse reaches zero after roughly 1000 held frames,
        // about 17 seconds at 60 fps, so the duration depends on frame rate.
        if (ballless)
        {
            GameObject.Find("shaperound").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, reverse);
            GameObject.Find("shape1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, fill);
            fill += 0.001f;
            reverse -= 0.001f;
            // Completion resets both alphas for the next round and clears the flag so this block
            // runs once. It then freezes the round's animators, plays the demo animation, and
            // unlocks button-2 with its glow.
            if (reverse <= 0)
            {
                reverse = 1f;
                fill = 0.001f;
                ballless = false;
                Debug.Log("welvador");
                pedalBtn1Shape.SetActive(false);
                glowPedal.SetActive(false);
                GameObject.Find("shape1demo").GetComponent<Animator>().enabled = true;
                GameObject.Find("shape1").GetComponent<Animator>().enabled = false;
                GameObject.Find("Character sitting").GetComponent<Animator>().enabled = false;
                glowBtn2.SetActive(true);
                GameObject.Find("button-2").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
                GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();



            }
        }

        // Round two uses the same stepping, from shape1 to shape2; its completion unlocks
        // button-3Final.
        if (shape1less)
        {
            GameObject.Find("shape1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, reverse);
            GameObject.Find("shape2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, fill);
            fill += 0.001f;
            reverse -= 0.001f;
            if (reverse <= 0)
            {
                reverse = 1f;
                fill = 0.001f;
                shape1less = false;
                pedalBtn2Shape.SetActive(false);
                glowPedal.SetActive(false);
                GameObject.Find("shape2demo").GetComponent<Animator>().enabled = true;
                GameObject.Find("shape2").GetComponent<Animator>().enabled = false;
                GameObject.Find("Character sitting").GetComponent<Animator>().enabled = false;
                glowBtn3.SetActive(true);
                GameObject.Find("button-3Final").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
                GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();


            }
        }

        // The final round fades shape2 into final. On completion it replays every effect, then
        // tweens next-button to local (-1.97, -2.3) over one second with a bounce. A looping
        // one-second z shake then keeps the button wobbling until the scene changes.
        if (shape2less)
        {
            GameObject.Find("shape2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, reverse);
            GameObject.Find("final").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, fill);
            fill += 0.001f;
            reverse -= 0.001f;
            if (reverse <= 0)
            {
                fill = 0.001f;
                reverse = 1f;
                shape2less = false;
                pedalBtn3Shape.SetActive(false);
                glowPedal.SetActive(false);
                GameObject.Find("final_demo").GetComponent<Animator>().enabled = true;
                GameObject.Find("Character sitting").GetComponent<Animator>().enabled = false;

                GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
                GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
                GameObject.Find("mudparticle").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
                GameObject.Find("part_thrd").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Hitp").GetComponent<ParticleSystem>().Play();
                GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
                iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", -1.97f, "y", -2.3f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
                iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));


            }
        }
    }

    /// <summary>
    /// Run as a coroutine when button-1 is pressed. It plays the click and waits 0.1 s, then
    /// retires the button's glow and input and starts its animator. After another 0.1 s it shows
    /// the demo, lights the pedal and enables pedal-button. Disabling the tk2dButton stops a second
    /// press from running this again.
    /// </summary>
    IEnumerator Shape1_Btn()
    {

        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.1f);
        glowBtn1.SetActive(false);
        GameObject.Find("button-1").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("button-1").GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        Shape1demo.SetActive(true);
        glowPedal.SetActive(true);
        GameObject.Find("pedal-button").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Hitp").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Pedal press for round one: starts the animators and sound, then sets ballless so Update
    /// begins the fade. It also tweens shaperound to local y -0.33 and its y scale to 1.175966 over
    /// 10 seconds; that timing is separate from the frame-counted fade, so either can finish first.
    /// </summary>
    public void Pedal_Shape1_Play()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("paddles").GetComponent<AudioSource>().Play();
        GameObject.Find("tablebase").GetComponent<Animator>().enabled = true;
        glowPedal.SetActive(false);
        GameObject.Find("mudparticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("shaperound").GetComponent<Animator>().enabled = true;
        GameObject.Find("shape1").GetComponent<Animator>().enabled = true;
        GameObject.Find("Character sitting").GetComponent<Animator>().enabled = true;
        ballless = true;

        iTween.MoveTo(GameObject.Find("shaperound"), iTween.Hash("y", -0.33f, "time", 10f, "easetype", iTween.EaseType.linear, "islocal", true));
        iTween.ScaleTo(GameObject.Find("shaperound"), iTween.Hash("y", 1.175966f, "time", 10f, "easetype", iTween.EaseType.linear, "islocal", true));




    }

    /// <summary>
    /// Pedal release: stops the sound and animators, relights the pedal glow and clears ballless,
    /// pausing the fade without resetting its alphas. iTween.Stop halts the tweens; a later press
    /// starts fresh 10-second tweens from wherever shaperound stopped.
    /// </summary>
    public void Pedal_Shape1_Stop()
    {

        GameObject.Find("paddles").GetComponent<AudioSource>().Stop();
        GameObject.Find("tablebase").GetComponent<Animator>().enabled = false;
        GameObject.Find("shaperound").GetComponent<Animator>().enabled = false;
        GameObject.Find("shape1").GetComponent<Animator>().enabled = false;
        GameObject.Find("Character sitting").GetComponent<Animator>().enabled = false;
        glowPedal.SetActive(true);
        ballless = false;
        iTween.Stop(GameObject.Find("shaperound"));

    }

    /// <summary>
    /// Same two-step reveal as Shape1_Btn for round two; it also switches on pedalBtn2Shape and
    /// enables pedal-button2.
    /// </summary>
    IEnumerator Shape2_Btn()
    {

        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.1f);
        glowBtn2.SetActive(false);
        GameObject.Find("button-2").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("button-2").GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        Shape2demo.SetActive(true);
        glowPedal.SetActive(true);
        pedalBtn2Shape.SetActive(true);
        GameObject.Find("pedal-button2").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Hitp").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Round two pedal press: animates shape1, shape2 and the seated character, then sets
    /// shape1less. Unlike round one, it starts no tweens and plays no click.
    /// </summary>
    public void Pedal_Shape2_Play()
    {
        GameObject.Find("tablebase").GetComponent<Animator>().enabled = true;
        GameObject.Find("paddles").GetComponent<AudioSource>().Play();
        glowPedal.SetActive(false);
        GameObject.Find("mudparticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("shape1").GetComponent<Animator>().enabled = true;
        GameObject.Find("shape2").GetComponent<Animator>().enabled = true;
        GameObject.Find("Character sitting").GetComponent<Animator>().enabled = true;
        shape1less = true;

    }

    /// <summary>
    /// Release for round two clears shape1less, so the fade pauses with reverse and fill kept.
    /// </summary>
    public void Pedal_Shape2_Stop()
    {

        GameObject.Find("paddles").GetComponent<AudioSource>().Stop();
        GameObject.Find("tablebase").GetComponent<Animator>().enabled = false;
        GameObject.Find("shape1").GetComponent<Animator>().enabled = false;
        GameObject.Find("shape2").GetComponent<Animator>().enabled = false;
        GameObject.Find("Character sitting").GetComponent<Animator>().enabled = false;
        glowPedal.SetActive(true);
        shape1less = false;

    }

    /// <summary>
    /// Reveal for the last round shows finalshape and pedalBtn3Shape and enables pedal-button3.
    /// </summary>
    IEnumerator Shape3_Final_Btn()
    {

        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.1f);
        glowBtn3.SetActive(false);
        GameObject.Find("button-3Final").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("button-3Final").GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        finalshape.SetActive(true);
        glowPedal.SetActive(true);
        pedalBtn3Shape.SetActive(true);
        GameObject.Find("pedal-button3").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Hitp").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Final pedal press; of the shapes, only shape2's animator is started before shape2less is
    /// set.
    /// </summary>
    public void Pedal_Shape3_Play()
    {
        GameObject.Find("tablebase").GetComponent<Animator>().enabled = true;
        GameObject.Find("paddles").GetComponent<AudioSource>().Play();
        glowPedal.SetActive(false);
        GameObject.Find("mudparticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("shape2").GetComponent<Animator>().enabled = true;
        GameObject.Find("Character sitting").GetComponent<Animator>().enabled = true;
        shape2less = true;
    }

    /// <summary>
    /// Release for the final round pauses the fade and keeps its alphas.
    /// </summary>
    public void Pedal_Shape3_Stop()
    {

        GameObject.Find("paddles").GetComponent<AudioSource>().Stop();
        GameObject.Find("tablebase").GetComponent<Animator>().enabled = false;
        GameObject.Find("shape2").GetComponent<Animator>().enabled = false;
        GameObject.Find("Character sitting").GetComponent<Animator>().enabled = false;
        glowPedal.SetActive(true);
        shape2less = false;

    }
    /// <summary>
    /// Handler for next-button: plays the click and effects, then maps GameManager.Instance.Scene
    /// to a number stored in LoadingScene.SceneNumber before loading the LoadingScene scene. A
    /// value of 1 gives 9, 2 gives 10 and 3 gives 11. Any other value plays the effects but loads
    /// nothing.
    /// </summary>
    public void next()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
        GameObject.Find("part_thrd").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hitp").GetComponent<ParticleSystem>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();

        if (GameManager.Instance.Scene == 1)
        {
            LoadingScene.SceneNumber = 9;
            SceneManager.LoadScene("LoadingScene");
        }
        else if (GameManager.Instance.Scene == 2)
        {
            LoadingScene.SceneNumber = 10;
            SceneManager.LoadScene("LoadingScene");
        }
        else if (GameManager.Instance.Scene == 3)
        {
            LoadingScene.SceneNumber = 11;
            SceneManager.LoadScene("LoadingScene");
        }

    }
}
