using System;

// Starts the level with the PlayerPrefs given as KEY=VALUE (CurrentLevel=3 PlayerIndex=1
// TotalScore=500), then reads one command a line from standard input and prints the scene's state
// after each.
LevelScene scene = LevelScene.Load(args);
Console.WriteLine(scene.State());
string line;
while (!scene.Ended && (line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0)
    {
        continue;
    }
    scene.Do(line);
    Console.WriteLine(scene.Ended ? "That scene is not part of this project: the run ends." : scene.State());
}
