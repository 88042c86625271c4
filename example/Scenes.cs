// The host's part: the scenes and prefabs the game's scripts look up, built as the engine's scene
// files would hold them (objects, components and their inspector fields), in build order.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Player.Scene("title", Title);
		Player.Scene("in-game", InGame);
		Player.Scene("menu", Menu);
		Player.Scene("map", Map);
		Player.Scene("interlevel-offer", Offer);
		Prefabs();
	}

	/// <summary>A scene object (or, inside a prefab builder, a prefab part) under parent.</summary>
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>An object that is seen and tapped: a renderer and a box collider.</summary>
	public static GameObject Button(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<Renderer>();
		go.AddComponent<BoxCollider>();
		return go;
	}

	public static TextMesh Text(string name, GameObject parent, string text = "", int shadows = 0)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Renderer>();
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		for (int i = 0; i < shadows; i++)
			Obj("sombra" + i, go).AddComponent<TextMesh>().text = text;
		return mesh;
	}

	/// <summary>The loading overlay every scene holds, hidden until a load starts.</summary>
	public static GameObject Loading()
	{
		GameObject loading = Obj("Loading");
		GameObject fundo = Button("Fundo", loading);
		fundo.renderer.enabled = false;
		fundo.collider.enabled = false;
		Text("Texto", loading, "Carregando...").gameObject.renderer.enabled = false;
		return loading;
	}

	public static Camera MainCamera()
	{
		GameObject go = Obj("Main Camera", null, 0, 0, -10);
		go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}
}
