using UnityEngine;

/// <summary>
/// The menu scene's screens are objects switched on and off: each Load method turns the screen it
/// is called from off and its target on.
/// </summary>
public class SceneSwitcher : MonoBehaviour
{
	public GameObject MainMenuScene;
	public GameObject CarSelectionScene;
	public GameObject LevelSelectionScene;

	public void LoadMainMenuScene(GameObject from)
	{
		Switch(from, MainMenuScene);
	}

	public void LoadCarSelectionScene(GameObject from)
	{
		Switch(from, CarSelectionScene);
	}

	public void LoadLevelSelectionScene(GameObject from)
	{
		Switch(from, LevelSelectionScene);
	}

	public GameObject GetMainMenuScene()
	{
		return MainMenuScene;
	}

	public GameObject GetCarSelectionScene()
	{
		return CarSelectionScene;
	}

	public GameObject GetLevelSelectionScene()
	{
		return LevelSelectionScene;
	}

	void Switch(GameObject from, GameObject to)
	{
		from.SetActive(false);
		to.SetActive(true);
	}
}
