using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene is one world, as in the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene with the save file in a folder of the test's own.
/// </summary>
public abstract class SceneTest : IDisposable {

	private string folder = Directory.CreateTempSubdirectory().FullName;

	protected SceneTest()
	{
		Application.persistentDataPath = folder;
		Host.buildScene();
	}

	public void Dispose()
	{
		Directory.Delete(folder, true);
	}

	protected static void run(params string[] commands)
	{
		foreach (string command in commands)
			Host.execute(command);
	}

	protected static T find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponentInChildren<T>();
	}

	protected static float scale(string name)
	{
		return GameObject.Find(name).transform.localScale.x;
	}

	protected static string text(string name)
	{
		return find<UnityEngine.UI.Text>(name).text;
	}

	// Writes a save file in which only this trophy is unlocked.
	protected static void saveTrophy(int trophy)
	{
		SaveAndLoadStatusController status = new SaveAndLoadStatusController();
		status.trofeiStatus = new bool[15];
		status.trofeiStatus[trophy] = true;
		status.saveDataInfo();
	}

	protected static bool[] saved()
	{
		SaveAndLoadStatusController status = new SaveAndLoadStatusController();
		status.trofeiStatus = new bool[15];
		status.readDataInfo();
		return status.trofeiStatus;
	}
}
