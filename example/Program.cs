/*
 * Runs the game's scripts without an engine, driven by text commands. Main puts the save folder in
 * the working directory, builds a fixed scene of named objects, then passes each line of standard
 * input to execute and prints any answer. execute can advance frames by a fixed step or queue a
 * key for the next frame. It can also find an object by name to show its state, fire a trigger on
 * it, or reach a component by reflection, setting a public field or calling a public method on the
 * first component that has it. The tests call buildScene and execute directly, so the names made
 * here are the ones they look up.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the host's part: builds the scene the scripts look up, runs its frames and feeds it the
/// commands read from standard input, one a line.
/// </summary>
public static class Host {

	/// <summary>
	/// Seconds each simulated frame adds to Time; 60 frames make one second, which the play-time
	/// test relies on.
	/// </summary>
	public static float frameStep = 1f / 60f;

	public static void Main()
	{
		Application.persistentDataPath = Directory.GetCurrentDirectory();
		buildScene();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string answer = execute(line);
			if (answer != null)
				Console.WriteLine(answer);
		}
	}

	public static void buildScene()
	{
		// Clearing first lets a test rebuild after writing a save file without leaving duplicates,
		// since Find returns the first object with a name.
		Scene.Clear();
		make(GameConstants.OBJ_ENGINE, null).AddComponent<EngineController>();
		make(GameConstants.OBJ_PANEL_ARCHIVIEMENT, null).AddComponent<ArchiviementControl>().imageTrophies = sprites("locked", "unlocked");
		GameObject popUp = make(GameConstants.OBJ_ARCHIVIEMENT_POPUP, null);
		popUp.AddComponent<PopUpArchiviement>().sprites = sprites("trophie", "warning");
		// The popup's text and image are children, so GetComponentInChildren on the popup object
		// finds them.
		make("txtTrophieDescription", popUp).AddComponent<Text>();
		make("imgTrop", popUp).AddComponent<Image>();
		make("Scrollbar", null).AddComponent<Scrollbar>();
		for (int i = 1; i <= 4; i++) {
			make("imtTrophie" + i, null).AddComponent<Image>();
			make("txtArch" + i, null).AddComponent<Text>();
		}
		make("txtRetry", make(GameConstants.OBJ_BTNRETRY, null)).AddComponent<Text>();
		make(GameConstants.BTN_VIDEOREWARD, null);
		make(GameConstants.OBJ_TXTGAMEOVER, null).AddComponent<Text>();
		make("tapUI", null).AddComponent<TapController>();
		make(GameConstants.OBJ_GOOGLE_REWARD_ADS, null).AddComponent<GVideoRewardBased>();
		GameObject pause = make("pause", null);
		pause.AddComponent<TPause>();
		pause.AddComponent<Image>();
		make("scenario", null).AddComponent<Scenario>();
		GameObject sound = make("sound", null);
		sound.AddComponent<AudioSource>();
		SoundEffectEngine effect = sound.AddComponent<SoundEffectEngine>();
		effect.ID = 1;
		effect.soundVolume = 1;
		effect.actualSound = 1;
		// Slot 0 holds the silent clip that SOUND_EMPTY and VOICE_EMPTY index; the shot clip lasts
		// 0.5 seconds, which is 30 frames of frameStep.
		effect.audioclips = new AudioClip[] { clip("empty", 0), clip("shot", 0.5f) };
		effect.audioVoicesClip = new AudioClip[] { clip("empty", 0), clip("voice", 1) };
	}

	private static GameObject make(string name, GameObject parent)
	{
		GameObject obj = new GameObject(name);
		if (parent != null)
			obj.transform.parent = parent.transform;
		return obj;
	}

	// Blank placeholders: the art is not part of these scripts.
	private static Sprite[] sprites(string first, string second)
	{
		return new Sprite[] { new Sprite { name = first }, new Sprite { name = second } };
	}

	private static AudioClip clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	/// <summary>
	/// Runs one command; returns the line it prints, or null.
	/// </summary>
	public static string execute(string line)
	{
		// Null separators split on any whitespace, and dropping empty entries turns a blank line
		// into no words, which returns null.
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return null;
		if (words[0] == "frames") {
			for (int i = int.Parse(words[1]); i > 0; i--)
				Scene.RunFrame(frameStep);
			return null;
		}
		if (words[0] == "key") {
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			return null;
		}
		GameObject target = GameObject.Find(words[1]);
		if (target == null)
			return words[1] + " not found";
		if (words[0] == "show")
			return show(target);
		if (words[0] == "touch") {
			// The temporary object only carries the tag that OnTriggerEnter checks, and it leaves
			// the scene before any frame runs.
			GameObject other = new GameObject("collider");
			other.tag = words[2];
			target.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
			Object.Destroy(other);
			return null;
		}
		// Components are tried in the order they were added, so in 'set engine level 3' the
		// Transform has no level field and EngineController takes the value.
		foreach (Component component in target.components) {
			Type type = component.GetType();
			if (words[0] == "set" && type.GetField(words[2]) != null) {
				FieldInfo field = type.GetField(words[2]);
				// The invariant culture makes '0.5' parse as a float on any machine; 'true'
				// becomes a bool the same way.
				field.SetValue(component, Convert.ChangeType(words[3], field.FieldType, CultureInfo.InvariantCulture));
				return null;
			}
			if (words[0] == "call" && type.GetMethod(words[2]) != null) {
				// An optional fourth word is passed as the only argument, as an int; without it
				// the method is invoked with no arguments.
				type.GetMethod(words[2]).Invoke(component, words.Length > 3 ? new object[] { int.Parse(words[3]) } : null);
				return null;
			}
		}
		return "cannot " + line;
	}

	private static string show(GameObject target)
	{
		Transform place = target.transform;
		string line = target.name + " position=" + place.position + " localScale=" + place.localScale + " rotationZ=" + place.rotation.eulerAngles.z;
		Text text = target.GetComponentInChildren<Text>();
		if (text != null)
			line += " text=\"" + text.text.Replace("\n", "\\n") + "\"";
		Image image = target.GetComponent<Image>();
		if (image != null)
			line += " sprite=" + image.sprite;
		// Transform, Text and Image are already reported above; DeclaredOnly leaves out inherited
		// fields such as gameObject.
		foreach (Component component in target.components) {
			if (component is Transform || component is Text || component is Image)
				continue;
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				if (!field.FieldType.IsArray)
					line += " " + field.Name + "=" + field.GetValue(component);
		}
		return line;
	}
}
