/*
 * Checks the PlayerInfo save at GameInfo.m_Path. Values written by SavePlayerInfo must come back
 * in a new load of the game's code. An empty SerializableDictionary must not swallow the XML
 * element after it. A PlayerInfo dropped by the test must not overwrite the save when finalized. A
 * save holding a type outside the whitelist must be refused and removed.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace Game.Tests
{
	public class SaveGameTests
	{
		static string SaveFile { get { return GameInfo.m_Path + "PlayerInfo"; } }

		[Fact]
		public void J28_PlayerInfoRoundTripsThroughTheSave()
		{
			Game.Fresh();
			GameInfo.m_PlayerInfo.m_Gold = 321;
			GameInfo.m_PlayerInfo.m_Star = 7;
			GameInfo.m_PlayerInfo.m_GuanKaInfo["1"] = new LevelScore { Starts = 3 };
			GameInfo.SavePlayerInfo();

			object back = Game.LoadedPlayerInfo();
			Assert.Equal(321, Game.Field<int>(back, "m_Gold"));
			Assert.Equal(7, Game.Field<int>(back, "m_Star"));
			Assert.Single((System.Collections.IEnumerable)Game.Field<object>(back, "m_GuanKaInfo"));
		}

		/// <summary>
		/// Empty comes before Next, so if reading the empty dictionary consumed the following
		/// element, Next would not come back as 7.
		/// </summary>
		public class Holder { public SerializableDictionary<string, int> Empty = new SerializableDictionary<string, int>(); public int Next; }

		[Fact]
		public void AnEmptySerializableDictionaryReadsBackWithoutTakingTheNextElement()
		{
			var xml = new System.Xml.Serialization.XmlSerializer(typeof(Holder));
			var text = new StringWriter();
			xml.Serialize(text, new Holder { Next = 7 });
			Holder back = (Holder)xml.Deserialize(new StringReader(text.ToString()));
			Assert.Empty(back.Empty);
			Assert.Equal(7, back.Next);
		}

		[Fact]
		public void J28_APlayerInfoLeftBehindDoesNotOverwriteTheSave()
		{
			Game.Fresh();
			GameInfo.m_PlayerInfo.m_Gold = 321;
			GameInfo.SavePlayerInfo();
			LeaveOneBehind();
			// Collect followed by WaitForPendingFinalizers runs the dropped PlayerInfo's finalizer
			// before the save is read back.
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			Assert.Equal(321, Game.Field<int>(Game.LoadedPlayerInfo(), "m_Gold"));
		}
		/// <summary>
		/// NoInlining keeps the new PlayerInfo inside its own frame, so nothing in the test method
		/// holds it past the collection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void LeaveOneBehind() { new PlayerInfo(); }

		[Fact]
		public void ASaveHoldingATypeOutsideTheWhitelistIsRefusedAndReplaced()
		{
			Game.Fresh();
			using (var m = new MemoryStream())
			{
				new BinaryFormatter().Serialize(m, new System.Collections.Hashtable { { "m_Gold", 999 } });
				File.WriteAllBytes(SaveFile, m.ToArray());
			}
			Assert.Throws<System.Runtime.Serialization.SerializationException>(() => SerializableObject.GetSerializableObject(File.ReadAllBytes(SaveFile)));

			// Loading anew meets the refused save: the new PlayerInfo starts at 0 gold and the
			// file is deleted.
			object info = Game.LoadedPlayerInfo();
			Assert.Equal(0, Game.Field<int>(info, "m_Gold"));
			Assert.False(File.Exists(SaveFile));
		}
	}
}
