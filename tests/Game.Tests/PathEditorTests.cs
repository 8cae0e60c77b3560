using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// J27: the path editor's file, read back the way the battle reads it (PathMgr, from Resources).
	public class PathEditorTests
	{
		// A new PathMgr (the game's is a singleton) holding Resources/<name>.
		static System.Func<int, int, int, LinePath> Paths(string name)
		{
			// Created by reflection with non-public constructors allowed, so each call gets its
			// own PathMgr rather than the game's singleton.
			object mgr = System.Activator.CreateInstance(typeof(UpdateInput).Assembly.GetType("PathMgr"), true);
			mgr.GetType().GetMethod("loadLevelPaths").Invoke(mgr, new object[] { name });
			return (f, t, i) => (LinePath)mgr.GetType().GetMethod("getLinePath").Invoke(mgr, new object[] { f, t, i });
		}

		// Every ordered pair of the scene's buildings x soldier 0-7: from beside A to B, starting at its start point.
		static void CheckEveryPath(System.Func<int, int, int, LinePath> paths)
		{
			BuildControl[] builds = PlayerLoop.Objects.Select(o => o.GetComponent<BuildControl>()).Where(b => b != null).ToArray();
			Assert.NotEmpty(builds);
			foreach (BuildControl a in builds)
				foreach (BuildControl b in builds.Where(b => b != a))
					for (int i = 0; i < 8; i++)
					{
						LinePath p = paths(a.buildIdx, b.buildIdx, i);
						Assert.True(p.points.Length >= 2);
						Assert.Equal(p.startPoint, p.points[0]);
						// The start point only has to be beside building A, within 0.6 units of
						// its position; the end point must be exactly B's position.
						Assert.True(Vector3.Distance(p.startPoint, a.transform.position) < 0.6f);
						Assert.Equal(b.transform.position, p.endPoint);
					}
		}

		[Fact]
		public void J27_RecordedAndSavedPathsReadBackWhole()
		{
			Game.Fresh();
			string file = Scenes.RecordPaths(1);
			Assert.EndsWith("level_1.txt", file);
			string shipped = Resources.Folder;
			// Resources now read from Application.dataPath, where the recording was just written.
			// The shipped folder is restored in finally, so later tests still read the shipped
			// files.
			Resources.Folder = Application.dataPath;
			try
			{
				CheckEveryPath(Paths("level_1"));
				// In a level of 12 buildings, 1 -> 12 and 11 -> 2 are two paths.
				var lines = new System.Collections.ArrayList();
				foreach (int[] ft in new[] { new[] { 1, 12 }, new[] { 11, 2 } })
					lines.Add(new LinePath { fromBuildingIdx = ft[0], toBuildingIdx = ft[1], pointCount = 1, points = new[] { new Vector3(ft[0], ft[1], 0) } });
				new PathReaderWriter().Write("level_9.txt", lines);
				var read = Paths("level_9");
				// y holds each path's target index. Joined without a separator, both pairs spell
				// 112, so 12 and 2 show each pair got its own path.
				Assert.Equal(12, read(1, 12, 0).points[0].y);
				Assert.Equal(2, read(11, 2, 0).points[0].y);
			}
			finally { Resources.Folder = shipped; }
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void TheShippedPathFilesFitTheLevelLayouts()
		{
			Game.Fresh();
			Scenes.Start();
			for (int level = 1; level <= 5; level++)
			{
				// Scenes are named leve_N and their path files level_N.
				PlayerLoop.LoadScene("leve_" + level);
				CheckEveryPath(Paths("level_" + level));
			}
		}
	}
}
