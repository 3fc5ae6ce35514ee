using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Setup
{
	static WebApplication server;

	// A fresh engine with an empty data folder (PlayerPrefs, gallery), and no game server.
	public static void Fresh()
	{
		Environment.SetEnvironmentVariable("UNITY_DATA", Path.Combine(Path.GetTempPath(), "unity-test-" + Guid.NewGuid().ToString("N")));
		Environment.SetEnvironmentVariable("UNITY_WWW_HOST", null);
		Engine.Reset();
	}

	// Starts the game server stand-in once, on a free loopback port, and points WWW at it.
	public static void WithServer()
	{
		if (server == null)
		{
			server = GameServer.Server.Create(new[] { "--urls", "http://127.0.0.1:0" });
			server.StartAsync().Wait();
		}
		Environment.SetEnvironmentVariable("UNITY_WWW_HOST", new Uri(server.Urls.First()).Authority);
	}

	// Runs commands in the player, one a line; returns what they print.
	public static string Run(params string[] commands)
	{
		return string.Concat(commands.Select(Player.Do));
	}
}
