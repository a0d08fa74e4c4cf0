// The start: registers the game's scenes, opens the splash and plays the commands read from standard input.
using System;
using UnityEngine;

Scenes.Register();
EngineHost.Start("Splash");
string line;
while ((line = Console.ReadLine()) != null)
{
    if (!Shell.Execute(line, Console.Out))
        break;
}
