// Plays the game: one command a line (tap, wait N, hold KEY N, click NAME), then what the screen shows.
// Arguments set the stand-in ad network: no-ad (no ad is loaded), skip (the viewer skips the ad).
using System;
using System.Linq;
using UnityEngine.Advertisements;

// Set before Game.Start, so the menu's first frame already sees this ad state.
Advertisement.Loaded = !args.Contains("no-ad");
if (args.Contains("skip"))
    Advertisement.ViewerResult = ShowResult.Skipped;
Game.Start();
Console.WriteLine(Game.Show());
for (string line; (line = Console.ReadLine()) != null;)
    Console.WriteLine(Game.Run(line) ? Game.Show() : "unknown command: " + line);
