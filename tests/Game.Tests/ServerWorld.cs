// Test helper: a fresh player with the game server's stand-in running on this machine and the game's
// server host pointed at it (HTTP_HOSTS).
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Xunit;

public abstract class ServerWorld : World, IDisposable
{
	protected readonly GameServer server = new GameServer();

	protected ServerWorld()
	{
		Environment.SetEnvironmentVariable("HTTP_HOSTS", new Uri(UserItemManage.URL_USER_ITEM_STATUS).Authority + "=" + server.Authority);
	}

	void IDisposable.Dispose()
	{
		server.Dispose();
		Environment.SetEnvironmentVariable("HTTP_HOSTS", null);
		Dispose();
	}

	/// <summary>Steps frames, in real time, until the requests in flight have answered.</summary>
	protected static void StepUntil(Func<bool> done)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!done() && clock.ElapsedMilliseconds < 10000)
		{
			Engine.Step();
			Thread.Sleep(1);
		}
		Assert.True(done());
	}
}
