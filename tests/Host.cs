using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's part for the tests: each test starts from an empty scene and builds what it needs
/// as the scene and the Inspector would, then moves the player, presses buttons and runs frames.
/// </summary>
public abstract class Host
{
    protected Host() => Engine.Reset();

    protected static T Add<T>(string name = null) where T : Component, new() => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    protected static CharacterController Player()
    {
        var player = Add<CharacterController>("Player");
        player.gameObject.tag = "Player";
        return player;
    }

    /// <summary>
    /// Holds the button for one frame and lets it go in the next.
    /// </summary>
    protected static void Press(string button)
    {
        Input.buttons.Add(button);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// Types a line, presses Backspace and holds it for two more frames (only the press types a
    /// '\b'), then Enter.
    /// </summary>
    protected static void TypeAndHoldBackspace(string line)
    {
        Input.inputString = line;
        Engine.Frame();
        Input.inputString = "\b";
        for (int i = 0; i < 3; i++)
        {
            Input.keys.Add("backspace");
            Engine.Frame();
        }
        StartRoom.Type("");
    }

    /// <summary>
    /// A field the Inspector sets, private ones too.
    /// </summary>
    protected static T Field<T>(object script, string name) => (T)script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(script);

    protected static void Enter(Component trigger, Component other) => trigger.gameObject.SendMessage("OnTriggerEnter", other);

    /// <summary>
    /// A terminal's boot: its screen comes on after 3 s, and 2 s later the lights, the pillar's
    /// physics and the light switch.
    /// </summary>
    protected static void AssertBoots(dynamic terminal)
    {
        Assert.Equal("    BOOTING...\n   PLEASE WAIT", terminal.screenText.text);
        Assert.True(terminal.terminalAudio.isPlaying);
        Engine.Run(3.1f);
        Assert.True(terminal.screenOn.activeSelf);
        Assert.False(terminal.overheadLight.activeSelf);
        Engine.Run(2f);
        Assert.True(terminal.overheadLight.activeSelf && terminal.floorLight.activeSelf && terminal.lightSwitch.activeSelf);
        Assert.False(terminal.pillarRb.isKinematic);
    }

    /// <summary>
    /// Fills the script's empty engine fields as the Inspector would: a new inactive object for
    /// each GameObject, a new object holding each component, a new material.
    /// </summary>
    protected static T Wire<T>(T script) where T : Component
    {
        foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (field.GetValue(script) != null || field.FieldType.Assembly != typeof(GameObject).Assembly)
            {
                continue;
            }
            var gameObject = new GameObject(field.Name);
            if (field.FieldType == typeof(GameObject))
            {
                gameObject.SetActive(false);
                field.SetValue(script, gameObject);
            }
            else if (field.FieldType == typeof(Material))
            {
                field.SetValue(script, new Material());
            }
            else if (field.FieldType == typeof(Transform))
            {
                field.SetValue(script, gameObject.transform);
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                field.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(gameObject, null));
            }
        }
        return script;
    }
}
