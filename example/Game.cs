// The start of City Driving: it does Unity's part and no more. It boots the engine scene, places the
// scripts of each scene on their objects, gives their unset public fields (set in Unity's Inspector)
// blank placeholders named after the field, and turns each command into button presses, keys, swipes,
// touches, collisions and frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Game {
	public const float FrameTime = 1 / 32f;

	// Which scripts each scene places on which object; the scenes themselves are Unity's files.
	public static readonly Dictionary<string, (string objectName, Type script)[]> Scenes = new Dictionary<string, (string, Type)[]> {
		{ "Scene_Engine", new[] { ("Controller_StaticValues", typeof(AudioSource)), ("Controller_StaticValues", typeof(Controller_StaticValues)) } },
		{ "Scene_MainMenu", new[] { ("UI Root", typeof(Controller_MainMenu)), ("Controller_AchieManager", typeof(Controller_AchieManager)) } },
		{ "Scene_Garage", new (string, Type)[0] },
		{ "Scene_Game", new[] {
			("Controller_Main", typeof(Controller_Main)), ("Controller_Message", typeof(Controller_Message)),
			("UI Root", typeof(Controller_GUIController)), ("Hydrant_1", typeof(Controller_HydPB)),
			("Hydrant_2", typeof(Controller_HydPB)), ("Hydrant_3", typeof(Controller_HydPB)), ("ControllerA", typeof(ControllerA)) } },
	};

	public Game(string prefsPath){
		Engine.Reset();
		PlayerPrefs.path = prefsPath;
		Engine.inspector = SetPlaceholders;
		Engine.sceneBuilder = Build;
		Build("Scene_Engine");
		Application.LoadLevel("Scene_MainMenu");
		Step();
	}

	static void Build(string scene){
		Console.WriteLine("Scene " + scene);
		foreach (var (objectName, script) in Scenes[scene]) {
			GameObject.Find(objectName).AddComponent(script);
		}
	}

	static void SetPlaceholders(MonoBehaviour script){
		if (script.GetType().Assembly != typeof(Controller_Main).Assembly) {
			return;
		}
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (field.GetValue(script) != null) {
				continue;
			}
			if (field.FieldType.IsArray) {
				Array array = Array.CreateInstance(field.FieldType.GetElementType(), 2);
				for (int i = 0; i < array.Length; i++) {
					array.SetValue(Placeholder(script, field.Name + "[" + i + "]", field.FieldType.GetElementType()), i);
				}
				field.SetValue(script, array);
			} else {
				field.SetValue(script, Placeholder(script, field.Name, field.FieldType));
			}
		}
	}

	static object Placeholder(MonoBehaviour script, string name, Type type){
		if (type == typeof(Sprite)) {
			return new Sprite { name = name };
		}
		GameObject placeholder = new GameObject(name);
		placeholder.transform.parent = script.transform;
		return type == typeof(GameObject) ? placeholder : placeholder.AddComponent(type);
	}

	// A frame, and one more after a scene load so that the new scene's scripts start.
	static void Step(){
		while (Engine.Frame(FrameTime)) {
		}
	}

	// Runs one command; false once the game has left.
	public bool Run(string command){
		string[] words = command.Split(' ');
		switch (words[0]) {
		case "":
			break;
		case "key":
			Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			Step();
			break;
		case "swipe":
			Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			Input.buttonDown = 0;
			Step();
			Input.mousePosition.x += Number(words[1]);
			Input.buttonUp = 0;
			Step();
			break;
		case "stick":
			TouchStick stick = Engine.Scripts().OfType<ControllerA>().First().ctrl.GetStick(0);
			stick.finger = new Vector2(stick.centre.x + Number(words[1]), stick.centre.y + Number(words[2]));
			Step();
			break;
		case "hit":
			GameObject.Find("Hydrant_" + words[1]).SendMessage("OnCollisionEnter", new Collision { transform = GameObject.Find("Car").transform });
			Step();
			break;
		case "wait":
			for (float time = 0; time < Number(words[1]); time += FrameTime) {
				Step();
			}
			break;
		case "load":
			Application.LoadLevel(words[1]);
			Step();
			break;
		case "set":
			object target;
			string value = words[words.Length - 1];
			string[] xyz = value.Split(',');
			FieldInfo field = Field(command.Substring(4, command.Length - value.Length - 5), out target);
			field.SetValue(target, field.FieldType == typeof(Vector3)
				? (object)new Vector3(Number(xyz[0]), Number(xyz[1]), Number(xyz[2]))
				: Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
			break;
		case "get":
			Console.WriteLine(command.Substring(4) + " = " + Field(command.Substring(4), out target).GetValue(target));
			break;
		case "show":
			foreach (GameObject root in Engine.roots) {
				Show(root.transform, root.name);
			}
			break;
		default:
			GameObject.Find("UI Root").SendMessage(words[0]);
			Step();
			break;
		}
		return !AndroidJavaObject.hasExited;
	}

	static float Number(string text){
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// Class.field is a static field of a game class; Object.field a field of a component of that object,
	// its Rigidbody where no other has it (the car's physics is not in the project).
	static FieldInfo Field(string name, out object target){
		int dot = name.LastIndexOf('.');
		string fieldName = name.Substring(dot + 1);
		Type type = typeof(Controller_Main).Assembly.GetType(name.Substring(0, dot));
		target = null;
		if (type == null) {
			GameObject gameObject = GameObject.Find(name.Substring(0, dot));
			target = gameObject.components.FirstOrDefault(c => c.GetType().GetField(fieldName) != null) ?? gameObject.rigidbody;
			type = target.GetType();
		}
		return type.GetField(fieldName);
	}

	static void Show(Transform transform, string path){
		if (!transform.gameObject.activeSelf) {
			return;
		}
		string line = path;
		foreach (Component component in transform.gameObject.components) {
			if (component is UILabel label) {
				line += " text=\"" + label.text + "\"";
			} else if (component is UISprite sprite) {
				line += " fill=" + sprite.fillAmount.ToString(CultureInfo.InvariantCulture);
			} else if (component is UI2DSprite sprite2D) {
				line += " sprite=" + sprite2D.sprite2D?.name;
			} else if (component is UIScrollBar scrollBar) {
				line += " scroll=" + scrollBar.value.ToString(CultureInfo.InvariantCulture);
			} else if (component is AudioSource audio) {
				line += audio.isPlaying ? " audio playing" : " audio stopped";
			}
		}
		if (!transform.localScale.Equals(new Vector3(1, 1, 1))) {
			line += " scale=" + transform.localScale;
		}
		Console.WriteLine(line);
		foreach (Transform child in transform.children) {
			Show(child, path + "/" + child.name);
		}
	}
}
