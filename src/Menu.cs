/*
 * Pauses on Cancel by stopping time and audio, disabling the first-person controller and freeing
 * the cursor, and offers public handlers to unpause, quit and restart.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
	public UnityStandardAssets.Characters.FirstPerson.FirstPersonController fpsController;
    public GameObject pauseMenu;

	void Update()
	{
        if(Input.GetButtonDown("Cancel"))
        {
            PauseGame();
        }
	}

    void PauseGame()
    {
        AudioListener.pause = true;

        pauseMenu.SetActive(true);
        fpsController.enabled = false;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        // A time scale of zero stops physics and time-scaled motion, but Update still runs, so
        // Cancel is still read while paused.
        Time.timeScale = 0f;
    }

    public void UnPauseGame()
    {
        Time.timeScale = 1f;
        pauseMenu.SetActive(false);
        fpsController.enabled = true;
        AudioListener.pause = false;
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Runs time and audio again and loads the active scene anew.
    /// </summary>
    public void RestartGame()
    {
        // Time.timeScale and AudioListener.pause are global and carry over a scene load, so both
        // are reset before the reload.
        Time.timeScale = 1f;
        AudioListener.pause = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
