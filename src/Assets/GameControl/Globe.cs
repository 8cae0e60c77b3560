/*
 * Clears both BuildMgr building collections and keeps the requested scene name in loadName before
 * loading the "loading" scene.
 */
using UnityEngine;

public class Globe  {
	public static string loadName;

    public Globe()
    { 
    
    }
	public static void loadScene(string sceneName)
	{
        BuildMgr.inst().builds.Clear();
		BuildMgr.inst().shootBuilds.Clear ();
		loadName = sceneName;
		Application.LoadLevel("loading");
	}
}
