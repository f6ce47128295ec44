using UnityEngine;
using UnityEngine.SceneManagement;

// Shown between two scenes: every scene's next button sets the build index to go on to, then loads this one.
public class LoadingScene : MonoBehaviour {

	public static int SceneNumber;

	void Start () {
		SceneManager.LoadScene (SceneNumber);
	}
}
