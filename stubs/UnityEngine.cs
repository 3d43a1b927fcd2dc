// Stand-in for Unity, which is not rebuilt: the members the scripts call and a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Imitates the Unity calls the scripts make, keeping objects in one list and running fixed-step
/// frames.
/// </summary>
public class Object {
	public string name;
	/// <summary>
	/// Only null tests false here, while in Unity a destroyed object does too.
	/// </summary>
	public static implicit operator bool (Object o) => o != null;
	/// <summary>
	/// Only the name and tag are copied, while Unity clones every component and child.
	/// </summary>
	public static GameObject Instantiate (Object original) => new GameObject(original.name + "(Clone)"){ tag = ((GameObject) original).tag };
	public static void Destroy (GameObject obj) => Engine.scene.Remove(obj);
	public static void DontDestroyOnLoad (GameObject target) => target.kept = true;
}

public class GameObject : Object {
	public string tag;
	public bool activeSelf = true, kept;
	public Transform transform;
	public List<Component> components = new();
	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}
	public void SetActive (bool value) => activeSelf = value;
	public T AddComponent<T> () where T : Component, new() {
		T component = new T{ gameObject = this };
		components.Add(component);
		return component;
	}
	public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
	public static GameObject Find (string name) => Engine.scene.Find(g => g.name == name);
	public static GameObject FindGameObjectWithTag (string tag) => Engine.scene.Find(g => g.tag == tag);
}

public class Component : Object {
	public GameObject gameObject;
	public T GetComponent<T> () => gameObject.GetComponent<T>();
}

public class Transform : Component {
	Transform parent;
	List<Transform> children = new();
	public int childCount => children.Count;
	public Transform GetChild (int index) => children[index];
	public Transform FindChild (string name) => children.Find(c => c.gameObject.name == name);
	public int GetSiblingIndex () => parent.children.IndexOf(this);
	public void SetParent (Transform parent) {
		this.parent = parent;
		parent.children.Add(this);
	}
}

public class MonoBehaviour : Component {
	public bool enabled = true;
	public void StartCoroutine (IEnumerator routine) => Engine.Resume(this, routine);
}

public class WaitForSeconds (float seconds) {
	public float seconds = seconds;
}

public class TextMesh : Component {
	public string text;
}

public class AudioSource : Component {
	public void Play () => Console.WriteLine("Sound " + gameObject.name);
}

public static class Time {
	public static float deltaTime = 1 / 60f, timeScale = 1;
}

public static class Screen {
	public static int sleepTimeout;
}

public static class SleepTimeout {
	public const int NeverSleep = -1;
}

public static class Debug {
	public static void Log (object message) => Console.WriteLine(message);
}

public static class Application {
	public static void LoadLevel (string name) {
		Console.WriteLine("Scene " + name);
		Engine.scene.RemoveAll(g => !g.kept);
		Engine.buildScene(name);
	}
}

public static class Resources {
	public static Dictionary<string, Object> assets = new();
	public static Object Load (string path, Type type) => assets.GetValueOrDefault(path);
}

public static class PlayerPrefs {
	static Dictionary<string, int> values = new();
	public static int GetInt (string key, int defaultValue = 0) => values.GetValueOrDefault(key, defaultValue);
	public static void SetInt (string key, int value) => values[key] = value;
}

public static class Engine {
	public static List<GameObject> scene = new();
	public static Action<string> buildScene;
	static HashSet<MonoBehaviour> started = new();
	static List<(MonoBehaviour behaviour, IEnumerator routine, double time)> waiting = new();
	static double now;

	// 60 frames a second, each: Awake and Start new behaviours, Update enabled ones, resume due coroutines
	public static void Run (double seconds) {
		for(int frame = 0; frame < Math.Round(seconds * 60); frame++){
			now += Time.deltaTime;
			foreach(MonoBehaviour b in scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray()){
				if(started.Add(b)){
					// Awake runs in the first frame, just before Start, not when the object is
					// created as in Unity.
					Call(b, "Awake");
					Call(b, "Start");
				}
				if(b.enabled) Call(b, "Update");
			}
			foreach(var c in waiting.ToArray()){
				if(c.time <= now && waiting.Remove(c) && scene.Contains(c.behaviour.gameObject)) Resume(c.behaviour, c.routine);
			}
		}
	}

	public static void Resume (MonoBehaviour behaviour, IEnumerator routine) {
		if(routine.MoveNext()) waiting.Add((behaviour, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
	}

	/// <summary>
	/// Only non-public methods are found, unlike Unity, which also calls public ones.
	/// </summary>
	static void Call (MonoBehaviour b, string method) => b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, null);
}
