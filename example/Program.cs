// Plays the game: one frame for each typed command, until the input ends or the game quits.
Game.Start();
while (!UnityEngine.Player.quit && System.Console.ReadLine() is string line) Game.Do(line);
