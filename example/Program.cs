// Walks into the start room, uses the terminal and types each line of standard input into it,
// printing the screen each time it changes; then the sign and the floor.
using System;
using UnityEngine;

var room = new StartRoom();
var shown = "";

void Show()
{
    if (room.terminal.screenOnText.text != shown)
    {
        shown = room.terminal.screenOnText.text;
        Console.WriteLine(shown);
        Console.WriteLine("----");
    }
}

Engine.Frame();
room.WalkUpAndUse();
room.AwaitScreen();
Show();
for (string line; (line = Console.ReadLine()) != null;)
{
    StartRoom.Type(line);
    Show();
    room.AwaitScreen();
    Show();
}
Console.WriteLine(room.congrats.text.text);
Console.WriteLine(GameObject.Find("Floor") == null ? "Floor: gone" : $"Floor: at {room.floor.transform.localPosition}, sliding: {room.terminal.moveFloor.enabled}");
