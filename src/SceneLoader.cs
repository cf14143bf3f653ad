using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes for the level's controller; Instance is the one in the current scene.
/// </summary>
public class SceneLoader : MonoBehaviour
{
	public static SceneLoader Instance { get; private set; }

	private void Awake()
	{
		SceneLoader.Instance = this;
	}

	public void LoadScene(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}

	public void ReloadCurrentScene()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
