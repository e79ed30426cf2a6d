/*
 * Drives the start room through its StartRoom helper. The constructor walks the player up to the
 * terminal, uses it and waits for the first screen. Each test then types a date and a name,
 * waiting for the screen after each entry.
 */
using System;
using UnityEngine;
using Xunit;

public class StartRoomTests : Host
{
    const string DatePrompt = "  WHAT DAY IS IT?\n  (MMDDYYYY)\n";
    const string NamePrompt = " ENTER NAME THEN\n PRESS ENTER\n";
    readonly StartRoom room;

    public StartRoomTests()
    {
        room = new StartRoom();
        Engine.Frame();
        room.WalkUpAndUse();
        room.AwaitScreen();
    }

    string Screen => room.terminal.screenOnText.text;

    [Fact]
    public void TodaysDateNameAndARealNameEndTheRoomAndSignTheCongratulations()
    {
        StartRoom.Type(DateTime.Now.ToString("MMddyyyy"));
        room.AwaitScreen();
        StartRoom.Type("NAME");
        room.AwaitScreen();
        // The congratulations are signed Ada, so holding backspace drops the last letter of Adam.
        TypeAndHoldBackspace("Adam");

        Assert.Equal("\n    TRANSMISSION\n     COMPLETE", Screen);
        Assert.True(room.fpsController.enabled && room.charController.enabled);
        Engine.Frame();
        Assert.Equal("Congratulations  Ada!", room.congrats.text.text);
        float x = 0;
        // Records the floor's x each frame until the Floor object is gone. The loop stops after
        // 1000 frames, so a floor that never leaves fails the assertion instead of hanging. The
        // floor's last position must be just under 21.
        for (int i = 0; i < 1000 && GameObject.Find("Floor") != null; i++)
        {
            x = room.floor.transform.localPosition.x;
            Engine.Frame();
        }
        Assert.Null(GameObject.Find("Floor"));
        Assert.InRange(x, 20.99f, 21f);
    }

    [Fact]
    public void AWrongDateClearsTheEntryAndAsksAgain()
    {
        StartRoom.Type("01012000");
        room.AwaitScreen();

        Assert.Equal(DatePrompt, Screen);
        Assert.False(room.terminal.afterDate.isPlaying);
    }

    [Fact]
    public void NameInLowerCaseIsRefusedAndAskedForAgain()
    {
        StartRoom.Type(DateTime.Now.ToString("MMddyyyy"));
        room.AwaitScreen();
        StartRoom.Type("name");
        room.AwaitScreen();

        Assert.Equal(NamePrompt, Screen);
        Assert.True(room.terminal.incorrectName.isPlaying);
        Assert.False(room.terminal.enteringPlayerName);
    }
}
