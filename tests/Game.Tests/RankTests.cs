/*
 * Runs the rank screen against a local RankServer on a free loopback port, named through
 * SANGUO_SERVER, and reads each grid's rows back as "Id Name Point". Two players submit in turn
 * from fresh data folders, so the server keeps the earlier entry while the client's PlayerPrefs
 * start over.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class RankTests
	{
		// Each row of a grid as "Id Name Point".
		static string[] Rows(string grid)
		{
			Transform g = GameObject.Find(grid).transform;
			return Enumerable.Range(0, g.childCount).Select(i => string.Join(" ", new[] { "Id", "Name", "Point" }.Select(n => g.GetChild(i).Find(n).GetComponent<UILabel>().text))).ToArray();
		}

		static void Open(string name, int score)
		{
			Game.Fresh();
			Scenes.Start();
			PlayerPrefs.SetString("name", name);
			PlayerPrefs.SetInt("score", score);
			Scenes.RankScreen();
			PlayerLoop.Run(0.1f);
			Assert.Empty(PlayerLoop.Exceptions);
		}

		[Fact]
		public void J24_TheRankScreenShowsTheServersRowsAndKeepsTheGivenId()
		{
			// Port 0 lets the OS pick a free port, which is released straight away for the server
			// to bind.
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			string was = Environment.GetEnvironmentVariable("SANGUO_SERVER");
			RankServer server = RankServer.Start(port);
			Environment.SetEnvironmentVariable("SANGUO_SERVER", "127.0.0.1:" + port);
			try
			{
				Open("LiuBei", 120);
				Assert.Equal(new[] { "1 LiuBei 120" }, Rows("Rank UI/Rank View/RankGrid"));
				// The client keeps the id the server assigns: 1 for the first player, 2 for the
				// second.
				Assert.Equal(1, PlayerPrefs.GetInt("id"));

				Open("CaoCao", 300);
				Assert.Equal(new[] { "1 CaoCao 300", "2 LiuBei 120" }, Rows("Rank UI/Rank View/RankGrid"));
				Assert.Equal(new[] { "1 CaoCao 300", "1 LiuBei 120" }, Rows("Rank UI/Small View/SmallGrid"));
				Assert.Equal(2, PlayerPrefs.GetInt("id"));
			}
			finally
			{
				// Restores the earlier value so later tests see the environment unchanged.
				Environment.SetEnvironmentVariable("SANGUO_SERVER", was);
				server.Stop();
			}
		}
	}
}
