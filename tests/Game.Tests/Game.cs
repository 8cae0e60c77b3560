using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// Every test starts from a new data folder: no save, no PlayerPrefs, no objects.
	public static class Game
	{
		/// <summary>
		/// A module initializer runs before any test, so the game sees its data folder set before
		/// reading it; the process id keeps runs apart.
		/// </summary>
		[ModuleInitializer]
		internal static void Init() { Environment.SetEnvironmentVariable("SANGUO_DATA", Path.Combine(Path.GetTempPath(), "sanguo-tests-" + Environment.ProcessId)); }

		// PlayerInfo's finalizer writes the save while GameInfo holds it; the one put aside is kept from it too.
		public static void Fresh()
		{
			GC.SuppressFinalize(GameInfo.m_PlayerInfo);
			PlayerLoop.Reset();
			// Deleting the files takes away the save and the PlayerPrefs.
			foreach (string f in Directory.GetFiles(Application.persistentDataPath)) File.Delete(f);
			// The private backing field is replaced, so the next read of m_PlayerInfo gets a blank
			// player.
			typeof(GameInfo).GetField("m_playerInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new PlayerInfo());
		}

		// The game started anew: GameInfo's static constructor reads the save, in a new load of the game's code.
		public static object LoadedPlayerInfo()
		{
			// Collectible, so each reload can be let go; the new load runs GameInfo's static
			// constructor again on whatever save is on disk.
			var context = new AssemblyLoadContext("restart", true);
			object info = context.LoadFromAssemblyPath(typeof(GameInfo).Assembly.Location).GetType("GameInfo").GetProperty("m_PlayerInfo").GetValue(null);
			// Its finalizer would otherwise write the save back.
			GC.SuppressFinalize(info);
			return info;
		}

		public static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name).GetValue(o); }
	}
}
