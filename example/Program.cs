// The start: does Unity's part and no more. It registers the scene builders (scenes are not written: each builder
// creates the objects and inspector fields a scene would hold), loads the main menu, runs the frame loop for a few
// seconds and prints what the menu shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Program.Boot();
		SceneManager.LoadScene("MainMenu");
		Frames.Run(3f);
		Console.WriteLine(Program.DescribeScreen());
	}

	// What Unity does before the first scene: the scene list and the packages' initializers.
	public static void Boot()
	{
		// The servers the game names are reached through settings: the start points them at this machine.
		ElbeRix.Common.FUtils.SERVER_URL = "http://127.0.0.1:8080/";
		ElbeRix.Data.IPManager.IP_API_SERVER = "http://127.0.0.1:8080/json";
		BraneNor.CrossPromo.CrossPromoManager.ftpStorageURL = "http://127.0.0.1:8080/";
		SceneManager.RegisterBuilder(MenuScene.Name, MenuScene.Build);
		MenuScene.RegisterLevelScenes(ParkourScene.Build, KillerScene.Build);
		Unity.Services.Core.Environments.Internal.EnvironmentsInitializer.Register();
		Unity.Services.Core.UnityServices.InitializeAsync().Wait();
	}

	// The active texts and buttons of the loaded scene, in hierarchy order.
	public static string DescribeScreen()
	{
		string text = "Scene " + SceneManager.GetActiveScene().name + ":";
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => !string.IsNullOrEmpty(t.text)))
		{
			text += "\n  [" + t.transform.parent.name + "] " + t.text;
		}
		foreach (Button b in UnityEngine.Object.FindObjectsOfType<Button>())
		{
			text += "\n  (button) " + b.name;
		}
		return text;
	}
}
