/*
 * Once the first scene is built, a single engine step moves on to the logo scene.
 */
using UnityEngine;
using Xunit;

public class BootTests : World
{
	[Fact]
	public void Splash_then_logo_scene()
	{
		FirstScene.Build();

		Engine.Step();

		Assert.Equal("ZalsaRenLogoScene", Application.loadedLevelName);
		Assert.Null(GameObject.Find("LogoVeldaVia"));
	}
}
