// The start: builds the levels in code, as Unity's scenes would: the level list, the loading screen and the building helpers.
using UnityEngine;

public static class Levels
{
	public const int Loading = 0, Game = 1, Lanes = 2;
	public const string Names = "LoadingScreen, HighWayBully (game), LaneRunner (lanes)";

	public static void Register()
	{
		Host.RegisterLevel(Loading, "LoadingScreen", BuildLoading);
		Host.RegisterLevel(Game, "HighWayBully", GameLevel.Build);
		Host.RegisterLevel(Lanes, "LaneRunner", LaneLevel.Build);
	}

	/// Level index for a --level name, -1 if unknown.
	public static int IndexOf(string name)
	{
		switch(name.ToLowerInvariant())
		{
		case "0": case "loading": case "loadingscreen": return Loading;
		case "1": case "game": case "highwaybully": return Game;
		case "2": case "lanes": case "lanerunner": return Lanes;
		}
		return -1;
	}

	// level 0: LoadingScreen waits 0.3 s, then loads "HighWayBully"
	static void BuildLoading()
	{
		new GameObject("LoadingScreen").AddComponent<LoadingScreen>();
		GameObject text = new GameObject("LoadingText");
		text.transform.position = new Vector3(0.45f, 0.5f, 1f);
		text.AddComponent<GUIText>().text = "Loading...";
	}

	// ---- helpers ----

	/// A new object at a world position, under parent if given.
	public static GameObject Obj(string name, GameObject parent, Vector3 position, string tag = null)
	{
		GameObject go = new GameObject(name);
		if(tag != null)
			go.tag = tag;
		if(parent != null)
			go.transform.parent = parent.transform;
		go.transform.position = position;
		return go;
	}

	/// An axis-aligned box collider of that size around the object's position.
	public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	public static Rigidbody Body(GameObject go, bool gravity, bool kinematic = false)
	{
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = gravity;
		body.isKinematic = kinematic;
		return body;
	}

	/// A shown part (mesh, light, flame): a renderer with its own material.
	public static Renderer Shown(GameObject go)
	{
		Renderer r = go.AddComponent<MeshRenderer>();
		r.material = new Material(Shader.Find("Diffuse"));
		return r;
	}

	public static Texture2D Tex(string name)
	{
		Texture2D tex = new Texture2D(2, 2);
		tex.name = name;
		return tex;
	}

	public static AnimationClip Clip(string name, float length)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	public static AudioClip Sound(string name, float length)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}
}
