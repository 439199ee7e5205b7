// Stand-in for the game's Unity scenes and prefabs: the game's prefab, MainGameObjects.
using UnityEngine;

namespace Scenes
{
	public static partial class Scenes
	{
		static GameObject MainGameObjects()
		{
			return Make("MainGameObjects", null, 0, 0);
		}
	}
}
