using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
	public static void startDialog()
	{
		Handheld.StartActivityIndicator();
	}

	// A level up to the highest unlocked one is played; a higher one is refused.
	public void btnSelectLevel(int level)
	{
		if (level > Preferences.Instance.LevelUnlock)
		{
			Debug.Log("Level " + level + " is locked");
			return;
		}
		Preferences.Instance.Level = level;
		SceneManager.LoadScene("LoadingScene");
	}
}
