// Stand-in for 2D Toolkit's tk2dButton: a tap on it sends its message to the scene's script (the host does that
// here); the game's scripts only switch it on and off.
using UnityEngine;

public class tk2dButton : MonoBehaviour { }
