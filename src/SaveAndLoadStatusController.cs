/*
 * Stores the session, last score, last record and trophy flags in a single file under
 * Application.persistentDataPath. saveDataInfo writes one line such as "|0,0,0|True,False,|",
 * ending the flag list with a trailing comma. readDataInfo splits that line on '|' and ',' to
 * rebuild the fields.
 */
using UnityEngine;
using System.IO;

public class SaveAndLoadStatusController : MonoBehaviour {

	private string fileSavePath;
	public int session;
	public float lastScore=0,lastRecord=0;
	public bool[] trofeiStatus;

	private static string filasave  = "/sheBeFreeSaveGame.sav";

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {


	}

	private void setDefaultValue()
	{
	

		
	}

	public bool isFileSavePresent()
	{

		fileSavePath = Application.persistentDataPath + filasave;
		
		if (!File.Exists(fileSavePath))
		{

			return false;
		}

		return true;
	}

	public void saveDataInfo()
	{

		if (trofeiStatus == null)
			trofeiStatus = new bool[0];

		fileSavePath = Application.persistentDataPath + filasave;
		string listArchiviement=string.Empty;
		for (int i=0;i <trofeiStatus.Length;i++)
		{
			listArchiviement+=trofeiStatus[i]+",";
		}

		Debug.Log("#### ->file salvato in "+fileSavePath);
		string[] saveFile = new string[1]{"|"+session+","+lastScore+","+lastRecord+"|"+listArchiviement+"|"};
		File.WriteAllLines(fileSavePath,saveFile);

	}

	/// <summary>
	/// The flags are written into the existing trofeiStatus array, so it must be set beforehand and
	/// must not be longer than the saved list. The empty entry after the trailing comma is skipped.
	/// A file missing a '|' section, or holding numbers that cannot be parsed, throws.
	/// </summary>
	public void readDataInfo()
	{
		fileSavePath = Application.persistentDataPath + filasave;
		
		string tmp = File.ReadAllText(fileSavePath);

		string [] split = tmp.Split('|');

		string[] splitChild= split[1].Split(',');

		session = int.Parse(splitChild[0]);

		lastScore = float.Parse(splitChild[1]);
		lastRecord = float.Parse(splitChild[2]);
		
		string[] splitChild1= split[2].Split(',');

		for(int i=0;i<trofeiStatus.Length;i++)
		{
			if(splitChild1[i]!=string.Empty)
				trofeiStatus[i]= bool.Parse(splitChild1[i]);
		}



	}

}
