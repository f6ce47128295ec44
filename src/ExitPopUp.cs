/*
 * Shows an exit confirmation panel on Escape and hides three main-page objects while it is open.
 * The public button handlers each play the same click clip first; No closes the panel and restores
 * those objects, Yes quits, and the other two open store links.
 */
using UnityEngine;


using UnityEngine.UI;

public class ExitPopUp : MonoBehaviour

{

	public GameObject ExitPopBg;

	public GameObject playOfMainPage;

	public GameObject rateOfMainPage;

	public GameObject moreFunOfMainPage;

	public AudioSource buttonAudioSource;

	public AudioClip buttonClickSound;

	public string RateUs_Android;

	public string MoreFun_Android;

	public string RateUs_iOS;

	public string MoreFun_iOS;

	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so seven entries give indexes 0 to 6;
	/// the array needs at least one entry.
	/// </summary>
	public Color[] arrayOfColors = new Color[7];



	// Use this for initialization

	void Start()

	{

		ExitPopBg.SetActive(false);

	}



	// Update is called once per frame

	void Update()

	{

		// GetKey stays true on every frame the key is held, so the activeSelf check stops the
		// panel being recoloured each frame.
		if (Input.GetKey(KeyCode.Escape) && ExitPopBg.activeSelf == false)

		{

			ExitPopBg.GetComponent<Image>().color= arrayOfColors[Random.Range(0,arrayOfColors.Length)];

			Debug.Log("Exit Button Pressed");

			ExitPopBg.SetActive(true);

			if (playOfMainPage != null) 
			{
				
				playOfMainPage.SetActive (false);
			}

			if (rateOfMainPage != null) 
			{
				rateOfMainPage.SetActive (false);
			}

			if (moreFunOfMainPage != null) 
			{
				moreFunOfMainPage.SetActive (false);
			}
		}

	}

	public void YesButton()

	{
		buttonAudioSource.PlayOneShot(buttonClickSound);
		Application.Quit();

	}



	public void NoButton()

	{
		buttonAudioSource.PlayOneShot(buttonClickSound);
		ExitPopBg.GetComponent<Image>().color = Color.white;
		ExitPopBg.SetActive(false);

		if (playOfMainPage != null) 
		{
			playOfMainPage.SetActive (true);
		}

		if (rateOfMainPage != null) 
		{
			rateOfMainPage.SetActive (true);
		}

		if (moreFunOfMainPage != null) 
		{
			moreFunOfMainPage.SetActive (true);
		}

	}

	public void rateButton()
	{
		buttonAudioSource.PlayOneShot(buttonClickSound);
		// Any platform other than iPhone, including the editor, gets the Android link.
		Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer ? RateUs_iOS : RateUs_Android);

	}

	public void moreFunButton()
	{
		buttonAudioSource.PlayOneShot(buttonClickSound);
		Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer ? MoreFun_iOS : MoreFun_Android);

	}



}
