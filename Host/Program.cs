// The start: does Unity's part for the first scene and no more. It creates what the first scene holds
// (LogoVeldaVia, and the SDK object kept across scenes), runs the frame loop at the game's frame rate
// and prints what happens; a scene that is not shipped ends the run with a line that says so.
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		int maxFrames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
		Engine.Output("[scene] first scene: LogoVeldaVia");
		FirstScene.Build();

		Stopwatch clock = Stopwatch.StartNew();
		for (int frame = 0; frame < maxFrames && Engine.MissingScene == null; frame++)
		{
			Engine.Step();
			int wait = (int)(Time.time * 1000f - clock.ElapsedMilliseconds);
			if (wait > 0)
				Thread.Sleep(wait);
		}
		if (Engine.MissingScene != null)
			Console.WriteLine("The run ends here: scene " + Engine.MissingScene + " is not shipped.");
		return 0;
	}
}
