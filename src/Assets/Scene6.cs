/*
 * Runs a mud-making scene in which a tap fills a water layer, a character walks over and mixes
 * mud, and the water then drains. Start plays the opening sound and particles, and Start_Action
 * moves the clouds and sun, shows GlowBtn and enables the "off" tk2dButton. Water_Btn is a long
 * timed coroutine that swaps the button objects, turns the tab, runs the shower, walk, mixing and
 * mud animations, and finally bounces in the next button. Update fades the water layer's alpha
 * using the waterfill and waterempty flags that Water_Btn sets. next picks the loading scene's
 * target from GameManager.Instance.Scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene6 : MonoBehaviour 
{
    public GameObject stick1;
    public GameObject Mudcharacter;
    public GameObject Movecharacter;
	public GameObject GlowBtn;
	public GameObject OffBtn;
	public GameObject Onbtn;
    // Use this for initialization
    void Start () 
	{
        // Fixes a 3:2 camera aspect, so the local tween targets below frame the same on any
        // screen.
        Camera.main.aspect = 1.5f;
        StartCoroutine (Start_Action ());
        GameObject.Find ("ps").GetComponent<AudioSource> ().Play ();
        GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("selection2");
        }
        // waterempty is checked first, so if both flags are set only the drain fade runs. Each
        // fade steps 0.01 per frame, so its length depends on frame rate: draining from 1 to 0
        // takes about 100 frames.
        if (waterempty)
        {
            GameObject.Find("water-layer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, reverse);
            reverse -= 0.01f;
            // Resetting reverse to 1 lets a later drain start again from full opacity.
            if (reverse <= 0f)
            {
                reverse = 1;
                waterempty = false;
            }

        }
        else if (waterfill)
        {
            GameObject.Find("water-layer").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, fill);
            fill += 0.01f;
            // Starting at 0.01, fill reaches 0.75 after about 74 frames (0.01 + 74 × 0.01). It is
            // then reset so a later fill starts from almost clear.
            if (fill >= 0.75f)
            {
                fill = 0.01f;
                waterfill = false;
            }
        }

    }
	IEnumerator Start_Action()
	{
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(GameObject.Find("cloud"), iTween.Hash("x", 7f, "time", 7f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("cloud (1)"), iTween.Hash("x", 7f, "time", 11f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));

        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(GameObject.Find("sun"), iTween.Hash("x", 3.7f, "y", 2.31f, "time", 1.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));


        // The shake loop starts at the same time as the sun's 1.5 s bounce, with no wait between
        // them.
        iTween.ShakeRotation(GameObject.Find("sun"), iTween.Hash("z", 10f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
      
      
        GlowBtn.SetActive(true);

        // The "off" tk2dButton is enabled only after the opening tweens have been started.
        GameObject.Find("off").GetComponent<tk2dButton>().enabled=true;
		


	}

    IEnumerator Water_Btn()
    {
		GameObject.Find ("clicks").GetComponent<AudioSource>().Play();
		GameObject.Find ("spiral").GetComponent<ParticleSystem> ().Play ();
        
        yield return new WaitForSeconds(0.1f);
		// Disables the "off" button and swaps GlowBtn for Onbtn before the watering sequence runs.
		GameObject.Find ("off").GetComponent<tk2dButton> ().enabled=false;
		GlowBtn.SetActive(false);
		Onbtn.SetActive(true);

		yield return new WaitForSeconds (0.1f);

        // The tab turns to 13 degrees over 2.5 s, and the shower starts 2 s into that turn.
        iTween.RotateTo(GameObject.Find("tab2"), iTween.Hash("z", 13f, "time", 2.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2f);

        GameObject.Find("shower_particl").GetComponent<ParticleSystem>().Play();
        GameObject.Find("water filling").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3f);
        // Setting waterfill hands the alpha fade-in to Update, which clears the flag itself at
        // 0.75.
        waterfill = true;
        yield return new WaitForSeconds(2f);

        iTween.RotateTo(GameObject.Find("tab2"), iTween.Hash("z", -9f, "time", 2.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2f);

        GameObject.Find("shower_particl").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("water filling").GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("walks").GetComponent<AudioSource>().Play();
        // The 4 s walk is covered by the 4.1 s wait below before the character objects are
        // swapped.
        iTween.MoveTo(GameObject.Find("Character move"), iTween.Hash("x", 1.79f, "time", 4f, "easetype", iTween.EaseType.linear, "islocal", true));


        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
      
     
        yield return new WaitForSeconds(4.1f);
        GameObject.Find("walks").GetComponent<AudioSource>().Stop();
        Movecharacter.SetActive(false);
        // Movecharacter is replaced by Mudcharacter, and stick1 is hidden, once the walk has
        // ended.
        Mudcharacter.SetActive(true);
        GameObject.Find("walks").GetComponent<AudioSource>().Play();
        stick1.SetActive(false);

      

        yield return new WaitForSeconds(4.1f);

        GameObject.Find("mixing").GetComponent<AudioSource>().Play();
        GameObject.Find("water-layer").GetComponent<Animator>().enabled=true;
       
        yield return new WaitForSeconds(3.1f);

        GameObject.Find("mudanimation").GetComponent<Animator>().enabled=true;
      
        // Starts Update's drain fade of the water layer while the mud animation plays through the
        // 10.1 s wait.
        waterempty = true;
        yield return new WaitForSeconds(10.1f);

        GameObject.Find("mudanimation").GetComponent<Animator>().enabled=false;
        GameObject.Find("Character").GetComponent<Animator>().enabled=false;
        GameObject.Find("walks").GetComponent<AudioSource>().Stop();
        GameObject.Find("mixing").GetComponent<AudioSource>().Stop();

        yield return new WaitForSeconds(2.1f);
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        iTween.MoveTo(GameObject.Find("next-button"), iTween.Hash("x", 3.6f, "y", -2.01f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
       

        yield return new WaitForSeconds(1.1f);
        GameObject.Find("ps").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play(); iTween.ShakeRotation(GameObject.Find("next-button"), iTween.Hash("z", -10f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.loop));
      



    }
    public void next()
    {
        GameObject.Find("clicks").GetComponent<AudioSource>().Play();
        GameObject.Find("spiral").GetComponent<ParticleSystem>().Play();
        GameObject.Find("ps").GetComponent<AudioSource>().Play();

        // Scene values 1, 2 and 3 map to loading targets 6, 7 and 8. Any other value loads
        // nothing, though the sound and particles still play.
        if (GameManager.Instance.Scene == 1)
        {
            LoadingScene.SceneNumber = 6;
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
        }
        else if (GameManager.Instance.Scene == 2)
        {
            LoadingScene.SceneNumber = 7;
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
        }
        else if (GameManager.Instance.Scene == 3)
        {
            LoadingScene.SceneNumber = 8;
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
        }

    }

    /// <summary>
    /// These fields are shared between Water_Btn, which sets the flags, and Update, which steps the
    /// alpha and clears them.
    /// </summary>
    bool waterfill, waterempty;
    float reverse = 1, fill = 0.01f;
   
}
