// The example program: it does Unity's part for the game. It loads the scene, then reads the
// player's input, one command a line, until the input ends or the game quits (Commands.cs).
using System;
using UnityEngine;

Scene.Load();
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}
