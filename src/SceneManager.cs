/*
 * Wraps Unity's SceneManager.LoadScene in a public method that takes a scene name, so UI events
 * can call it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneManager : MonoBehaviour
{

    public sceneManager()
    {

    }

	public void LoadScene(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}
}
