using System;
using UnityEngine;

// Runs the scene from typed commands, one a line, until the quit button or the end of input.
bool quit = false;
Application.quitting += () => quit = true;
var scene = new Scene();
Console.WriteLine(scene.State());
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string said = scene.Command(line);
    if (said != null)
    {
        Console.WriteLine(said);
    }
    Console.WriteLine(scene.State());
}
