using UnityEngine;

namespace Example
{
	// Scenes leve_N: the battles.
	public static partial class Scenes
	{
		static void BattlePrefabs()
		{
		}

		static void Battle(int level)
		{
			Scene.MainCamera();
		}
	}
}
