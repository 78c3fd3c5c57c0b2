// The start: builds the scenes, opens "Start" and plays from the commands on standard input,
// printing the screen after each (see README.md).
using System;
using UnityEngine;

Scenes.Register();
Engine.Load("Start");
Console.Write(Host.Screen());
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
    Console.Write(Host.Run(line) is string error ? error + "\n" : Host.Screen());
