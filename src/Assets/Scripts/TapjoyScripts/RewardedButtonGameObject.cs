using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// This scripts show a rewarded ad when user clicks on attached TK2DButton
/// then gives user a reward based on ad result.
/// 
/// Features:
/// Video Icon will become disabled/Lock sprite when rewarded video is not ready.
/// 
/// 
/// </summary>

public class RewardedButtonGameObject : MonoBehaviour
{

    //To store attached SpriteRenderer reference.
    private SpriteRenderer gameObjectRenderer;

    //To store attached BoxCollider
    private BoxCollider myBoxCollider;

    //This will hold Sprite reference to attach disabling lock icon.
    public Sprite lockIcon;

    //This holds reference to pop up animation.
    public GameObject RewardedPopUp;

    //To store video icon game object.
    public GameObject videoIcon;

    //Reference to video icon's sprite which is originally attached.
    private Sprite videoIconSprite;

    //To check that add is available or not.
    private bool adAvailable;

    //To set local placementId of rewarded video
    private string placementId = "rewardedVideo";


    /// <summary>
    /// The reward flag is stored in PlayerPrefs under this GameObject's name. Buttons sharing a
    /// name share one flag, and a missing key reads as 0, which keeps the button locked.
    /// </summary>
    void Start()
    {
        //Assign initial reference
        gameObjectRenderer = GetComponent<SpriteRenderer>();

        myBoxCollider = GetComponent<BoxCollider>();

        //Store video icon sprite.
        videoIconSprite = videoIcon.GetComponent<SpriteRenderer>().sprite;

        //Destory this button if user had already rewarded.
        if (PlayerPrefs.GetInt(gameObject.name) == 1)
        {

            // Removing this component stops Update from putting the lock back on the icon.
            Destroy(GetComponent<RewardedButtonGameObject>());
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
            
            Destroy(videoIcon);
            // Destroy runs at the end of the frame, so clearing the field makes the Update check
            // fail at once.
            videoIcon = null;
            GetComponent<BoxCollider>().enabled = true;
            GetComponent<tk2dButton>().enabled = true;
        }
    }

    /// <summary>
    /// Called when user touches collider area.
    /// Begin showing of rewarded video with handling it's result 
    /// if ad is available.
    /// 
    /// otherwise pop up will animate
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("Clicked");
        if (adAvailable)
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show(placementId, options);
        }
        else
        {
            RewardedPopUp.GetComponent<Animator>().enabled = true;
            // Rebind resets the animator so the popup replays from its first frame on every tap.
            RewardedPopUp.GetComponent<Animator>().Rebind();
            RewardedPopUp.GetComponent<Animator>().Play("RewardedPop");
        }

    }

    void Update()
    {
        // Destroyed Unity objects test false, so polling stops once the icon is gone.
        if (myBoxCollider && videoIcon)
        {
            
            adAvailable = Advertisement.IsReady(placementId);
           

            if (!adAvailable)
            {
                videoIcon.GetComponent<SpriteRenderer>().sprite = lockIcon;
                gameObjectRenderer.color =  new Color32(60,50,50,255);         
            }
            else
            {
                videoIcon.GetComponent<SpriteRenderer>().sprite = videoIconSprite;
                gameObjectRenderer.color = new Color(1, 1, 1, 1f);
            }
        }
    }

    /// <summary>
    /// This will handle Rewarded video result and gives reward on 
    /// successfull video completion.
    /// </summary>
    /// <param name="result"></param>
    private void HandleShowResult(ShowResult result)
    {


        switch (result)
        {
            // Only a finished video grants the reward, using the same unlock steps as Start.
            case ShowResult.Finished:
                Debug.Log("-----------------------------Video completed - Offer a reward to the player-----------------------");
                PlayerPrefs.SetInt(gameObject.name, 1);
                Destroy(GetComponent<RewardedButtonGameObject>());
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
                Destroy(videoIcon);
                videoIcon = null;
                GetComponent<BoxCollider>().enabled = true;
                GetComponent<tk2dButton>().enabled = true;
              
                break;
            // Skipped or failed videos leave the button locked so the player can try again.
            case ShowResult.Skipped:
                Debug.LogWarning("------------------------Video was skipped - Do NOT reward the player-------------------------------");

                break;
            case ShowResult.Failed:
                Debug.LogError("---------------------------------Video failed to show-------------------------------------");

                break;
        }
    }
}
