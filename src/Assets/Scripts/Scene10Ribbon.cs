/*
 * Runs a Unity scene in which a box is assembled piece by piece, a machine is switched on, one of
 * five ribbons is chosen for the box, and the player then moves on through a loading scene. The
 * IEnumerator methods are coroutine steps timed with WaitForSeconds. The Piece*_Box steps form a
 * chain in which each one enables the tk2dButton of the next box piece, while Ribbon_Machine_Down
 * and Machine_Play_Btn bring the ribbon button grid on screen and enable its buttons. Each
 * Ribbon_N_Display step locks all five ribbon buttons, plays about twelve seconds of iTween
 * animation on the machine and pin, shows ribbon N on the box, stores N under the PlayerPrefs key
 * "Ribbon", and then unlocks every ribbon button except N. Scene objects are looked up by name
 * with GameObject.Find each time they are used, so renaming or deactivating one breaks the step
 * that uses it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Steps share state through named scene objects and PlayerPrefs rather than through fields. The
/// public GameObject fields are serialized by Unity and must be assigned in the scene, or the
/// SetActive calls on them throw.
/// </summary>
public class Scene10Ribbon : MonoBehaviour
{
    /// <summary>
    /// Ribbons shown on the box. When Ribbon_N_Display finishes, the Nth of these is the only one
    /// of the five left active.
    /// </summary>
    public GameObject Ribbon_1_onBox;
    public GameObject Ribbon_2_onBox;
    public GameObject Ribbon_3_onBox;
    public GameObject Ribbon_4_onBox;
    public GameObject Ribbon_5_onBox;
    /// <summary>
    /// Title object. Every display step activates it 9.4 s in, and nothing in this class
    /// deactivates it, so it stays visible after the first ribbon choice.
    /// </summary>
    public GameObject tittle;

    /// <summary>
    /// Chosen in Update by the PlayerPrefs key "Sketch". They are only ever activated here, never
    /// deactivated.
    /// </summary>
    public GameObject Sketch_1_onShape;
    public GameObject Sketch_2_onShape;
    public GameObject Sketch_3_onShape;
    public GameObject Sketch_4_onShape;
    public GameObject Sketch_5_onShape;

    /// <summary>
    /// Glow markers paired by index with ribbon buttons 1r to 5r. At the end of a display step a
    /// glow is on exactly when its button is enabled, so the chosen ribbon's glow is off.
    /// Machine_Play_Btn turns all five on together with buttons 1s to 5s instead.
    /// </summary>
    public GameObject Glow_1;
    public GameObject Glow_2;
    public GameObject Glow_3;
    public GameObject Glow_4;
    public GameObject Glow_5;

    /// <summary>
    /// Machine_Play_Btn swaps these: it hides BtnGlow and OffBtn and shows OnBtn.
    /// </summary>
    public GameObject OnBtn;
    public GameObject OffBtn;
    public GameObject BtnGlow;

    /// <summary>
    /// Pointer prompts for the box chain. Each Piece*_Box step hides the current hand and shows the
    /// next one, and Piece4_Box shows hand3 again when the box-ribbon collider is enabled.
    /// </summary>
    public GameObject hand1;
    public GameObject hand2;
    public GameObject hand3;
    public GameObject hand4;

    /// <summary>
    /// Hidden at the start of Ribbon_Machine_Down. Nothing in this class shows it again.
    /// </summary>
    public GameObject glowribbonmachine;

    private void Start()
    {
        // Overrides the aspect ratio Unity derives from the screen, so the main camera always
        // renders at 3:2 width to height, whatever the window shape.
        Camera.main.aspect = 1.5f;
        // Calls DorbeVan.ShowAddBanner with the BottomLeft value of DorbeVan.TeldetixAdPostion.
        DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomLeft);

        // Opening effects: one sound and six particle systems. The same set replays at the end of
        // every display step. GameObject.Find returns only active objects, so each named object
        // must be active when Start runs, or GetComponent is called on null and throws.
        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
    }

    private void Update()
    {//Escape
        // Escape switches to the scene named selection2. The rest of Update still runs this frame,
        // because LoadScene completes on a later frame.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("selection2");
        }

        // Polls the key every frame with five independent checks. A value outside 1 to 5,
        // including the 0 that GetInt returns for a missing key, activates nothing. Sketches are
        // switched on but never off, so if the stored value changes while this scene is open,
        // earlier sketches stay visible alongside the new one.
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
    }

    /// <summary>
    /// Shows ribbon 1 on the box. The other four display steps repeat this timeline and change only
    /// the ribbon shown, the number stored, the button left locked and the point where the ribbons
    /// sound is stopped. Timeline: 0.1 s wait, 2.7 s machine climb, 3.6 s of pin turning before the
    /// swap at 6.4 s, 3.0 s more to the title at 9.4 s, then 2.6 s of closing moves, so the buttons
    /// unlock at 12.0 s.
    /// </summary>
    IEnumerator Ribbon_1_Display()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        // All five ribbon buttons are disabled and their glows hidden before anything moves, so no
        // ribbon button responds until the closing block of this step re-enables four of them.
        GameObject.Find("1r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("2r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("3r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("4r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("5r").GetComponent<tk2dButton>().enabled = false;
        Glow_1.SetActive(false);
        Glow_2.SetActive(false);
        Glow_3.SetActive(false);
        Glow_4.SetActive(false);
        Glow_5.SetActive(false);

        // The 0.1 s pause lets the click sound and spiral start before the ribbons sound and the
        // machine climb begin.
        yield return new WaitForSeconds(0.1f);

        GameObject.Find("ribbons").GetComponent<AudioSource>().Play();
        // Raises the machine to local y 2.0 over 2.7 s. The wait that follows is the same length,
        // so the pin starts turning only once the climb has ended.
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 2.0f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));

        yield return new WaitForSeconds(2.7f);
        // Starts a 9 s turn of the pin to local z 180, which would end at 11.8 s. The closing
        // RotateTo toward -80 is issued at 9.7 s, while this turn is still in progress.
        iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", 180.0f, "time", 9.0f, "easetype", iTween.EaseType.linear, "islocal", true));

        // The swap comes 3.6 s into the pin turn, 6.4 s after the step began.
        yield return new WaitForSeconds(3.6f);

        //Hide the ribbon box off and show  ribbon on
        Ribbon_1_onBox.SetActive(true);
        Ribbon_2_onBox.SetActive(false);
        Ribbon_3_onBox.SetActive(false);
        Ribbon_4_onBox.SetActive(false);
        Ribbon_5_onBox.SetActive(false);


        // Stores the choice under the key "Ribbon" right after the swap. The stored value 1 to 5
        // matches the ribbon made visible just above, and PlayerPrefs keeps it across scene loads.
        PlayerPrefs.SetInt("Ribbon", 1);
        yield return new WaitForSeconds(0.1f);
        // Lowers the machine to local y 0.69 over 2.7 s. The 2.9 s wait leaves 0.2 s after it
        // lands before the title appears.
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 0.69f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2.9f);
        // In this step only, the ribbons sound stops here at 9.4 s, before the title appears. The
        // other four display steps stop it at 9.7 s, after the last machine move starts.
        GameObject.Find("ribbons").GetComponent<AudioSource>().Stop();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("ps").GetComponent<AudioSource>().Play();

        // The title becomes visible only after the machine has come down, 9.4 s into the step.
        tittle.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        // Sends the machine to local y 3.09, the same height Ribbon_Machine_Down uses, over 3.6 s.
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 3.09f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();

        // Turns the pin back to local z -80 over the same 3.6 s as the machine's climb, so both
        // finish together at 13.3 s.
        iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", -80.0f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));

        // Bounces the next-button to local (1, -2.41) in 1 s. The 1.2 s wait lets it settle before
        // the shake starts.
        iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 1.0f, "y", -2.41f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        yield return new WaitForSeconds(1.2f);

        // Starts a looping shake on the next-button. Nothing in this class stops it, so it keeps
        // wobbling after the step ends.
        iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10.0f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
        yield return new WaitForSeconds(1.1f);

        // Unlocks every ribbon except 1. The chosen button stays disabled with its glow off, and
        // the other four are offered again with their glow.
        GameObject.Find("1r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("2r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("3r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("4r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("5r").GetComponent<tk2dButton>().enabled = true;
        Glow_1.SetActive(false);
        Glow_2.SetActive(true);
        Glow_3.SetActive(true);
        Glow_4.SetActive(true);
        Glow_5.SetActive(true);


        // Replays the opening sound and particle set from Start to mark the end of the sequence.
        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Shows ribbon 2 on the same timeline as Ribbon_1_Display. Here the ribbons sound is stopped
    /// 9.7 s in, right after the final machine move starts.
    /// </summary>
    IEnumerator Ribbon_2_Display()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("1r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("2r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("3r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("4r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("5r").GetComponent<tk2dButton>().enabled = false;
        Glow_1.SetActive(false);
        Glow_2.SetActive(false);
        Glow_3.SetActive(false);
        Glow_4.SetActive(false);
        Glow_5.SetActive(false);

        yield return new WaitForSeconds(0.1f);
        GameObject.Find("ribbons").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 2.0f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));

        yield return new WaitForSeconds(2.7f);
        iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", 180.0f, "time", 9.0f, "easetype", iTween.EaseType.linear, "islocal", true));

        yield return new WaitForSeconds(3.6f);

        //Hide the ribbon box off and show  ribbon on
        Ribbon_1_onBox.SetActive(false);
        Ribbon_2_onBox.SetActive(true);
        Ribbon_3_onBox.SetActive(false);
        Ribbon_4_onBox.SetActive(false);
        Ribbon_5_onBox.SetActive(false);
        // Stores 2, matching Ribbon_2_onBox, which is now the only one of the five shown.
        PlayerPrefs.SetInt("Ribbon", 2);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 0.69f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2.9f);
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("ps").GetComponent<AudioSource>().Play();

        tittle.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 3.09f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        // Stopping the sound here, rather than before the title as in Ribbon_1_Display, lets it
        // play 0.3 s longer.
        GameObject.Find("ribbons").GetComponent<AudioSource>().Stop();

        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", -80.0f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));

        iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 1.0f, "y", -2.41f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        yield return new WaitForSeconds(1.2f);
        iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10.0f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
        yield return new WaitForSeconds(1.1f);

        // Leaves only button 2 and its glow off. The other four are enabled again.
        GameObject.Find("1r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("2r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("3r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("4r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("5r").GetComponent<tk2dButton>().enabled = true;
        Glow_1.SetActive(true);
        Glow_2.SetActive(false);
        Glow_3.SetActive(true);
        Glow_4.SetActive(true);
        Glow_5.SetActive(true);

        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Shows ribbon 3 on the same timeline as the other display steps.
    /// </summary>
    IEnumerator Ribbon_3_Display()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("1r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("2r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("3r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("4r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("5r").GetComponent<tk2dButton>().enabled = false;
        Glow_1.SetActive(false);
        Glow_2.SetActive(false);
        Glow_3.SetActive(false);
        Glow_4.SetActive(false);
        Glow_5.SetActive(false);

        yield return new WaitForSeconds(0.1f);


        // Here the machine climb is issued before the ribbons sound plays. Both happen in the same
        // frame.
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 2.0f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("ribbons").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2.7f);
        iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", 180.0f, "time", 9.0f, "easetype", iTween.EaseType.linear, "islocal", true));

        yield return new WaitForSeconds(3.6f);

        //Hide the ribbon box off and show  ribbon on
        Ribbon_1_onBox.SetActive(false);
        Ribbon_2_onBox.SetActive(false);
        Ribbon_3_onBox.SetActive(true);
        Ribbon_4_onBox.SetActive(false);
        Ribbon_5_onBox.SetActive(false);

        // Stores 3 for ribbon 3.
        PlayerPrefs.SetInt("Ribbon", 3);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 0.69f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2.9f);
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("ps").GetComponent<AudioSource>().Play();

        tittle.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 3.09f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("ribbons").GetComponent<AudioSource>().Stop();

        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", -80.0f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));

        iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 1.0f, "y", -2.41f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        yield return new WaitForSeconds(1.2f);

        iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10.0f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
        yield return new WaitForSeconds(1.1f);

        // Leaves only button 3 locked and its glow off.
        GameObject.Find("1r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("2r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("3r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("4r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("5r").GetComponent<tk2dButton>().enabled = true;
        Glow_1.SetActive(true);
        Glow_2.SetActive(true);
        Glow_3.SetActive(false);
        Glow_4.SetActive(true);
        Glow_5.SetActive(true);

        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Shows ribbon 4 on the shared display timeline.
    /// </summary>
    IEnumerator Ribbon_4_Display()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("1r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("2r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("3r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("4r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("5r").GetComponent<tk2dButton>().enabled = false;
        Glow_1.SetActive(false);
        Glow_2.SetActive(false);
        Glow_3.SetActive(false);
        Glow_4.SetActive(false);
        Glow_5.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("ribbons").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 2.0f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));


        yield return new WaitForSeconds(2.7f);
        iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", 180.0f, "time", 9.0f, "easetype", iTween.EaseType.linear, "islocal", true));

        yield return new WaitForSeconds(3.6f);

        //Hide the ribbon box off and show  ribbon on
        Ribbon_1_onBox.SetActive(false);
        Ribbon_2_onBox.SetActive(false);
        Ribbon_3_onBox.SetActive(false);
        Ribbon_4_onBox.SetActive(true);
        Ribbon_5_onBox.SetActive(false);

        // Stores 4 for ribbon 4.
        PlayerPrefs.SetInt("Ribbon", 4);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 0.69f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2.9f);

        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("ps").GetComponent<AudioSource>().Play();

        tittle.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 3.09f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("ribbons").GetComponent<AudioSource>().Stop();

        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", -80.0f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));

        iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 1.0f, "y", -2.41f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        yield return new WaitForSeconds(1.2f);

        iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10.0f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
        yield return new WaitForSeconds(1.1f);

        // Leaves only button 4 locked and its glow off.
        GameObject.Find("1r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("2r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("3r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("4r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("5r").GetComponent<tk2dButton>().enabled = true;
        Glow_1.SetActive(true);
        Glow_2.SetActive(true);
        Glow_3.SetActive(true);
        Glow_4.SetActive(false);
        Glow_5.SetActive(true);

        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Shows ribbon 5 on the shared display timeline.
    /// </summary>
    IEnumerator Ribbon_5_Display()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("1r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("2r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("3r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("4r").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("5r").GetComponent<tk2dButton>().enabled = false;
        Glow_1.SetActive(false);
        Glow_2.SetActive(false);
        Glow_3.SetActive(false);
        Glow_4.SetActive(false);
        Glow_5.SetActive(false);

        yield return new WaitForSeconds(0.1f);

        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 2.0f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("ribbons").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(2.7f);
        iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", 180.0f, "time", 9.0f, "easetype", iTween.EaseType.linear, "islocal", true));

        yield return new WaitForSeconds(3.6f);

        //Hide the ribbon box off and show  ribbon on
        Ribbon_1_onBox.SetActive(false);
        Ribbon_2_onBox.SetActive(false);
        Ribbon_3_onBox.SetActive(false);
        Ribbon_4_onBox.SetActive(false);
        Ribbon_5_onBox.SetActive(true);

        // Stores 5 for ribbon 5.
        PlayerPrefs.SetInt("Ribbon", 5);
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 0.69f, "time", 2.7f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2.9f);

        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        tittle.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 3.09f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("ribbons").GetComponent<AudioSource>().Stop();

        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        iTween.RotateTo(GameObject.Find("pin"), iTween.Hash("z", -80.0f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 1.0f, "y", -2.41f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        yield return new WaitForSeconds(1.2f);
        iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10.0f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
        yield return new WaitForSeconds(1.1f);

        // Leaves only button 5 locked and its glow off.
        GameObject.Find("1r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("2r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("3r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("4r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("5r").GetComponent<tk2dButton>().enabled = false;
        Glow_1.SetActive(true);
        Glow_2.SetActive(true);
        Glow_3.SetActive(true);
        Glow_4.SetActive(true);
        Glow_5.SetActive(false);

        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// First link in the box chain. It disables box 1's button, slides box 1 to local (2.197,
    /// -0.791) in 1.6 s, then shows hand2 and enables box 2's button. Each Piece step enables only
    /// the next piece, which keeps the pieces in order 1 to 4 as long as the later buttons start
    /// disabled.
    /// </summary>
    IEnumerator Piece1_Box()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("box").GetComponent<AudioSource>().Play();
        GameObject.Find("box 1").GetComponent<tk2dButton>().enabled = false;
        hand1.SetActive(false);
        iTween.MoveTo(GameObject.Find("box 1"), iTween.Hash("x", 2.197f, "y", -0.791f, "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        // The wait matches the 1.6 s tween, so the box sound stops as box 1 lands.
        yield return new WaitForSeconds(1.6f);
        GameObject.Find("box").GetComponent<AudioSource>().Stop();
        hand2.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        // Box 2 becomes pressable 0.1 s after hand2 appears.
        GameObject.Find("box 2").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Second link. It moves box 2 to local (3.912, -0.723), straightens it to z rotation 0 in the
    /// same 1.6 s, then prompts and enables box 3.
    /// </summary>
    IEnumerator Piece2_Box()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("box 2").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("box").GetComponent<AudioSource>().Play();
        hand2.SetActive(false);
        // The move and the rotation run at the same time on box 2, with equal durations.
        iTween.MoveTo(GameObject.Find("box 2"), iTween.Hash("x", 3.912f, "y", -0.723f, "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        iTween.RotateTo(GameObject.Find("box 2"), iTween.Hash("z", 0, "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(1.6f);
        GameObject.Find("box").GetComponent<AudioSource>().Stop();
        hand3.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("box 3").GetComponent<tk2dButton>().enabled = true;
        // Raising the sorting order of boxes 3 and 4 to 131 draws them in front of lower-ordered
        // sprites in the same sorting layer, before either is moved.
        GameObject.Find("box 3").GetComponent<SpriteRenderer>().sortingOrder = 131;
        GameObject.Find("box 4").GetComponent<SpriteRenderer>().sortingOrder = 131;
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Third link. It moves box 3 to local (3.021, -0.681), straightens it to z 0, then shows hand4
    /// and enables box 4's button.
    /// </summary>
    IEnumerator Piece3_Box()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("box").GetComponent<AudioSource>().Play();
        // Box 3's button is disabled before the tween starts, so it stops responding while the box
        // moves.
        GameObject.Find("box 3").GetComponent<tk2dButton>().enabled = false;
        hand3.SetActive(false);
        iTween.MoveTo(GameObject.Find("box 3"), iTween.Hash("x", 3.021f, "y", -0.681f, "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        iTween.RotateTo(GameObject.Find("box 3"), iTween.Hash("z", 0, "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(1.6f);
        GameObject.Find("box").GetComponent<AudioSource>().Stop();
        hand4.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("box 4").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Last link. It moves box 4 to local (3.52, -1.14), then slides the box-ribbon in and makes it
    /// clickable, about 3.7 s in total.
    /// </summary>
    IEnumerator Piece4_Box()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("box").GetComponent<AudioSource>().Play();
        GameObject.Find("box 4").GetComponent<tk2dButton>().enabled = false;
        hand4.SetActive(false);
        // Box 4 moves in 1.6 s but the wait is 2.0 s, which leaves 0.4 s of pause before the
        // box-ribbon slides in.
        iTween.MoveTo(GameObject.Find("box 4"), iTween.Hash("x", 3.52f, "y", -1.140f, "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2.0f);
        GameObject.Find("box").GetComponent<AudioSource>().Stop();
        // Slides box-ribbon (1) to local x 3.22. Its BoxCollider is enabled only after this 1.6 s
        // move, so raycasts and mouse events that need a collider cannot hit it while it slides.
        iTween.MoveTo(GameObject.Find("box-ribbon (1)"), iTween.Hash("x", 3.22f, "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(1.6f);
        // hand3, hidden by Piece3_Box, is shown again here rather than another hand object.
        hand3.SetActive(true);
        GameObject.Find("box-ribbon (1)").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Hides the machine glow, disables the off button, raises the machine to local y 3.09 with the
    /// ms sound, then bounces the Ribbon Grid Buttond panel to local x 0. It enables ribbon buttons
    /// 1r to 5r with all five glows 3.4 s in, and plays the spiral at 3.5 s.
    /// </summary>
    IEnumerator Ribbon_Machine_Down()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.1f);
        glowribbonmachine.SetActive(false);
        // The off button is disabled before the machine moves, so it stops responding for the rest
        // of this step.
        GameObject.Find("off").GetComponent<tk2dButton>().enabled = false;

        yield return new WaitForSeconds(0.1f);
        GameObject.Find("ms").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("ribbon-and-tittle-machine"), iTween.Hash("y", 3.09f, "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));

        yield return new WaitForSeconds(1.6f);
        GameObject.Find("ms").GetComponent<AudioSource>().Stop();
        // The grid slides in only after the machine's 1.6 s move ends. The ribbon buttons are
        // enabled only after the grid's own 1.6 s bounce, so none is pressable while the grid is
        // still moving.
        iTween.MoveTo(GameObject.Find("Ribbon Grid Buttond"), iTween.Hash("x", 0f, "time", 1.6f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));

        yield return new WaitForSeconds(1.6f);
        // Every glow is turned on here because no ribbon is locked yet. Display steps later leave
        // the chosen one off.
        Glow_1.SetActive(true);
        Glow_2.SetActive(true);
        Glow_3.SetActive(true);
        Glow_4.SetActive(true);
        Glow_5.SetActive(true);
        GameObject.Find("1r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("2r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("3r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("4r").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("5r").GetComponent<tk2dButton>().enabled = true;

        yield return new WaitForSeconds(0.1f);
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Switches the machine on. It disables the off button, swaps OffBtn and BtnGlow for OnBtn,
    /// raises rad to local y 0.75 over 3.6 s, then bounces in the same Ribbon Grid Buttond panel.
    /// Unlike Ribbon_Machine_Down, it enables buttons 1s to 5s rather than 1r to 5r, 5.5 s after it
    /// starts.
    /// </summary>
    IEnumerator Machine_Play_Btn()
    {
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.1f);
        // Disabling the off button first stops it from responding during the rest of this step.
        GameObject.Find("off").GetComponent<tk2dButton>().enabled = false;

        yield return new WaitForSeconds(0.1f);
        // The three button visuals change in one frame, after the off button has already been
        // disabled.
        BtnGlow.SetActive(false);
        OffBtn.SetActive(false);
        OnBtn.SetActive(true);

        yield return new WaitForSeconds(0.1f);
        // rad rises over 3.6 s, and the equal wait holds the grid back until it stops.
        iTween.MoveTo(GameObject.Find("rad"), iTween.Hash("y", 0.75f, "time", 3.6f, "easetype", iTween.EaseType.linear, "islocal", true));

        yield return new WaitForSeconds(3.6f);
        // Same grid motion as in Ribbon_Machine_Down: local x 0 with an easeOutBounce over 1.6 s.
        iTween.MoveTo(GameObject.Find("Ribbon Grid Buttond"), iTween.Hash("x", 0f, "time", 1.6f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));

        yield return new WaitForSeconds(1.6f);
        Glow_1.SetActive(true);
        Glow_2.SetActive(true);
        Glow_3.SetActive(true);
        Glow_4.SetActive(true);
        Glow_5.SetActive(true);
        // The s buttons share the Glow_1 to Glow_5 markers with the r buttons, so all five glows
        // come on here as well.
        GameObject.Find("1s").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("2s").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("3s").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("4s").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("5s").GetComponent<tk2dButton>().enabled = true;

    }

    /// <summary>
    /// Public entry point that leaves this scene. GameManager.Instance.Scene values 1, 2 and 3 map
    /// to loading targets 18, 19 and 20. Any other value only plays the click and spiral, and the
    /// scene stays loaded.
    /// </summary>
    public void next()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        // The three checks are exclusive, so at most one LoadScene call is made per press.
        if (GameManager.Instance.Scene == 1)
        {
            // The static SceneNumber is assigned before LoadScene, so it already holds the target
            // when the LoadingScene scene starts. For example, Scene 2 stores 19.
            LoadingScene.SceneNumber = 18;
            SceneManager.LoadScene("LoadingScene");
        }
        else if (GameManager.Instance.Scene == 2)
        {
            LoadingScene.SceneNumber = 19;
            SceneManager.LoadScene("LoadingScene");
        }
        else if (GameManager.Instance.Scene == 3)
        {
            LoadingScene.SceneNumber = 20;
            SceneManager.LoadScene("LoadingScene");
        }
    }
}
