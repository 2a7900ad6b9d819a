// The start: builds the game's scene, then runs one typed command a line (see README) and shows
// the screen after each, until the input ends or the game quits.
using System;
using UnityEngine;

Host.Build ();
Console.WriteLine (Host.Screen ());
for (string line; !Application.quitting && (line = Console.ReadLine ()) != null;) {
	if (line.Trim () == "" || line.TrimStart ().StartsWith ("#")) continue;
	Console.WriteLine ("> " + line);
	Host.Do (line);
	Console.WriteLine (Host.Screen ());
}
