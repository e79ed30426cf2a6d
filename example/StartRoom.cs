using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Creates the start room as the scene does: the player, the terminal with its screens, text and
/// audio, the proximity trigger, the floor that slides away and the congratulations sign.
/// </summary>
public class StartRoom
{
    public readonly GameObject player = new GameObject("Player") { tag = "Player" };
    public readonly CharacterController charController;
    public readonly FirstPersonController fpsController;
    public readonly StartRoomTerminal terminal;
    public readonly StartRoomProximity proximity;
    public readonly GameObject floor = new GameObject("Floor");
    public readonly Congrats congrats;

    public StartRoom()
    {
        charController = player.AddComponent<CharacterController>();
        fpsController = player.AddComponent<FirstPersonController>();

        terminal = new GameObject("StartRoomTerminal").AddComponent<StartRoomTerminal>();
        terminal.enabled = false;
        terminal.screenOff = new GameObject("ScreenOff");
        terminal.screenOn = new GameObject("ScreenOn");
        terminal.screenOn.SetActive(false);
        terminal.screenOnText = terminal.screenOn.AddComponent<TextMesh>();
        terminal.charController = charController;
        terminal.fpsController = fpsController;
        terminal.afterYourName = terminal.gameObject.AddComponent<AudioSource>();
        terminal.afterDate = terminal.gameObject.AddComponent<AudioSource>();
        terminal.incorrectName = terminal.gameObject.AddComponent<AudioSource>();
        terminal.correctName = terminal.gameObject.AddComponent<AudioSource>();
        terminal.moveFloor = floor.AddComponent<MoveFloor>();
        terminal.moveFloor.enabled = false;
        floor.transform.localPosition = new Vector3(17.52f, 14.06f, -22.76f);

        proximity = new GameObject("StartRoomProximity").AddComponent<StartRoomProximity>();
        proximity.screenText = new GameObject("ScreenText");
        proximity.screenText.SetActive(false);
        proximity.terminalScript = terminal;

        congrats = new GameObject("CongratulationsSign").AddComponent<Congrats>();
        congrats.text = congrats.gameObject.AddComponent<TextMesh>();
        congrats.terminalScript = terminal;
    }

    /// <summary>
    /// The player walks into the terminal's trigger and presses Action.
    /// </summary>
    public void WalkUpAndUse()
    {
        proximity.gameObject.SendMessage("OnTriggerEnter", charController);
        Input.buttons.Add("Action");
        Engine.Frame();
    }

    /// <summary>
    /// Types a line in one frame, then Enter: a frame whose typed text is "\n" with Submit held.
    /// </summary>
    public static void Type(string line)
    {
        Input.inputString = line;
        Engine.Frame();
        Input.inputString = "\n";
        Input.buttons.Add("Submit");
        Engine.Frame();
    }

    /// <summary>
    /// Runs frames until the terminal's screen changes or ten game seconds pass.
    /// </summary>
    public void AwaitScreen()
    {
        var before = terminal.screenOnText.text;
        for (int i = 0; i < 10 / Time.step && terminal.screenOnText.text == before; i++)
        {
            Engine.Frame();
        }
    }
}
