/*
 * Each test adds the script under test, lets Wire fill its engine fields, drives it with Press,
 * trigger messages and frames, and checks the static engine state it changes: time scale, audio
 * pause, cursor, quit flag and active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The pause menu, scene loading and the switch that ends the simulation.
/// </summary>
public class MenuTests : Host
{
    [Fact]
    public void CancelPausesEverythingUntilTheMenuUnpausesAndExitQuits()
    {
        var menu = Wire(Add<Menu>());
        var intro = Wire(Add<AudioManager>());
        // Locked and hidden first, so the asserts after Cancel show the menu freeing the cursor.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Press("Cancel");
        Assert.True(AudioListener.pause && menu.pauseMenu.activeSelf && Cursor.visible);
        Assert.False(menu.fpsController.enabled);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.Equal(0, Time.timeScale);
        // At a time scale of 0 each frame adds 0 to Time.time, so no WaitForSeconds comes due and
        // the intro must stay silent.
        Engine.Run(3f);
        Assert.False(Field<AudioSource>(intro, "introLeft").isPlaying);

        menu.UnPauseGame();
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause || menu.pauseMenu.activeSelf);
        Assert.True(menu.fpsController.enabled);
        // Only frames after UnPauseGame advance time, 0.02 s each.
        Engine.Run(2.1f);
        Assert.True(Field<AudioSource>(intro, "introLeft").isPlaying);
        Assert.False(Application.hasQuit);
        menu.ExitGame();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void RestartRunsTimeAndAudioAgainAndLoadsTheActiveSceneAnew()
    {
        SceneManager.LoadScene("Escape Room");
        var menu = Wire(Add<Menu>());
        Press("Cancel");
        menu.RestartGame();
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.Equal("Escape Room", SceneManager.GetActiveScene().name);
        // The stub's LoadScene unloads every object, so Find no longer sees the menu.
        Assert.Null(GameObject.Find("Menu"));
    }

    [Fact]
    public void TheSceneManagerLoadsTheNamedSceneInPlaceOfThisOne()
    {
        Add<sceneManager>().LoadScene("Credits");
        Assert.Equal("Credits", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("sceneManager"));
    }

    [Fact]
    public void TheSwitchPlaysSimulationTerminatedForThePlayerAndQuitsThreeSecondsLater()
    {
        var simulation = Wire(Add<SimulationTerminated>());
        simulation.enabled = false;
        var proximity = Add<ProximitySwitch>();
        proximity.simulationScript = simulation;
        Enter(proximity, Add<Collider>("Crate"));
        Press("Action");
        Assert.False(simulation.enabled || simulation.simulationTerminated.isPlaying);

        Enter(proximity, Player());
        Press("Action");
        Assert.True(simulation.simulationTerminated.isPlaying);
        // 145 frames at 0.02 s leave the game running; five more end it, so the quit comes after
        // about three seconds.
        Engine.Run(2.9f);
        Assert.False(Application.hasQuit);
        Engine.Run(0.1f);
        Assert.True(Application.hasQuit);
    }
}
