// Stand-in for the game's Unity scenes and prefabs: the menu's prefab, MenuObjects.
using UnityEngine;

namespace Scenes
{
	public static partial class Scenes
	{
		static GameObject MenuObjects()
		{
			return Make("MenuObjects", null, 0, 0);
		}
	}
}
