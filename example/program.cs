// Starts the level-selection scene and plays it from standard input, one action a line,
// printing what the screen shows after each.
using System;
using UnityEngine;

var scene = new level_scene();
Engine.run(1);
Console.WriteLine(scene.screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine(scene.act(line.Trim()) ?? scene.screen());
}
