using UnityEngine;

namespace Example
{
	// Scene UIMain: the title screen and the main menu.
	public static partial class Scenes
	{
		static void UIMain()
		{
			Scene.MainCamera();
		}
	}
}
