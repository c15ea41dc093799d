// Plays the Unity engine's part: builds the scene, then feeds Player each frame.
using UnityEngine;

// Each command-line argument is a floor height for the stub raycasts.
Physics.floorHeights.AddRange(args.Select(float.Parse));
new GameObject("FallbackObjects");
GameObject direction = new GameObject("Direction");
Player player = new Player();
player.SendMessage("OnEnable");
player.SendMessage("Start");
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ');
    // Each input line holds mouse x, mouse y, then the names of held KeyCode values.
    Input.mousePosition = new Vector3(float.Parse(words[0]), float.Parse(words[1]), 0);
    // Keeping last frame's keys lets GetMouseButtonDown report only new presses.
    Input.keysHeldLastFrame = Input.keysHeld;
    Input.keysHeld = words.Skip(2).Select(Enum.Parse<KeyCode>).ToHashSet();
    // Each input line counts as half a second.
    Time.realtimeSinceStartup += 0.5f;
    player.SendMessage("Update");
    Console.WriteLine($"{player.transform.position} {player.transform.localEulerAngles} {direction.transform.position}");
}
