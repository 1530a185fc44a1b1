using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public GameObject[] Levels;

	// Only the chosen level is active.
	void Start()
	{
		for (int i = 0; i < Levels.Length; i++)
		{
			Levels[i].SetActive(i == Preferences.Instance.Level - 1);
		}
	}
}
