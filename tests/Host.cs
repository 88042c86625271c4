// Test host: starts the game as a new process would (its statics fresh), on the example's scenes.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

public static class Host
{
	// One folder per test run holds every launch's prefs folder.
	static readonly string Root = Directory.CreateTempSubdirectory("dressup-tests").FullName;
	static int launches;

	/// <summary>Resets the game's and the services' statics, the engine and its prefs folder,
	/// registers the example's scenes and loads the title scene. Returns the prefs folder.</summary>
	public static string Boot(string folder = null)
	{
		Player.Reset(folder ?? Path.Combine(Root, (++launches).ToString()));
		ResetStatics(typeof(AmyPersistentData).Assembly);
		ResetStatics(typeof(Soomla.Store.SoomlaStore).Assembly);
		Scenes.Register();
		Application.LoadLevel("title");
		Player.Run(0.2f);
		return Application.persistentDataPath;
	}

	static void ResetStatics(Assembly assembly)
	{
		foreach (Type type in assembly.GetTypes())
		{
			if (type.ContainsGenericParameters || (type.Namespace ?? "").StartsWith("UnityEngine"))
				continue;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (type.TypeInitializer != null)
			{
				// Reflection runs a type initializer once only; an emitted call runs it again.
				DynamicMethod rerun = new DynamicMethod("rerun", null, Type.EmptyTypes, type.Module, true);
				ILGenerator il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				rerun.Invoke(null, null);
			}
		}
	}

	/// <summary>What the game and the services write to standard output while action runs.</summary>
	public static string Output(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try { action(); }
		finally { Console.SetOut(old); }
		return writer.ToString();
	}

	/// <summary>Taps an answer of the parental gate that a buy or a share shows: the right one, or a wrong one.</summary>
	public static bool AnswerGate(bool right = true) => Player.Tap(GameObject.Find("ParentalGate(Clone)/" + (right ? "12" : "7")));

	public static int Count(string text, string part) => text.Split('\n').Count(l => l.Contains(part));
}
