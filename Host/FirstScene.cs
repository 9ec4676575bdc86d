// The first scene, as Unity would load it: what it holds, with the fields its inspector sets.
using UnityEngine;

public static class FirstScene
{
	public static void Build()
	{
		GameObject logo = new GameObject("LogoVeldaVia");
		logo.AddComponent<LogoVeldaVia>();
		Sdk();
	}

	/// <summary>The SDK object that lives across scenes; the Android side (and the billing stand-in)
	/// sends its messages to it by this name.</summary>
	public static GameObject Sdk()
	{
		GameObject sdk = new GameObject("BXSDK");
		sdk.SetActive(false);
		sdk.AddComponent<DontDestroyOnLoad>();
		sdk.AddComponent<BXJoystickBinding>();
		BXSDK statistics = sdk.AddComponent<BXSDK>();
		statistics.gameId = 1;
		statistics.chanelId = "Xiaomi";
		sdk.AddComponent<BXUmSDK>();
		sdk.SetActive(true);
		return sdk;
	}
}
