// Stand-in for the iTS traffic system: the spawner components and the simple car's wheel, which the game
// only holds and destroys (nothing spawns here).
using UnityEngine;

public class TSTrafficSpawner : MonoBehaviour { }

public class TSTrafficSpawnerController : MonoBehaviour { }

public class TSSimpleCar_Wheel : MonoBehaviour { }
