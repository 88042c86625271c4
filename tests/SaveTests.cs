/*
 * Drives Persister through the XML strategy on the map scene. A save writes a slot file into the
 * folder Host.Boot returns. A load with loadScene set reopens the saved scene and rebuilds its
 * objects at their saved position, scale and rotation. A load with loadScene cleared restores the
 * data values in the scene already open.
 */
using System.IO;
using PersistentData;
using UnityEngine;
using Xunit;

public class SaveTests
{
	[Fact]
	public void ASlotReopensItsSceneWithItsObjectsWhereTheyWereSavedOrRestoresSettingsInPlace()
	{
		string folder = Host.Boot();
		AmyPersistentData data = AmyPersistentData.instance;
		// Set before the first save so the slot is written as XML, which is the slot1_data.xml
		// file checked below.
		Persister.setStrategy(new PersistStrategyUnityXML());
		Persister.loadScene = true;
		Application.LoadLevel("map");
		GameObject item = (GameObject)Object.Instantiate(Resources.Load("prefabs/Enfeite"));
		item.name = "Laco";
		item.transform.position = new Vector3(1.5f, -2, 3);
		item.transform.localScale = new Vector3(2, 2, 1);
		item.transform.eulerAngles = new Vector3(0, 0, 45);
		Player.Frame();
		data.lastCronologyMission = 4;
		Persister.save("slot1");
		Assert.True(File.Exists(Path.Combine(folder, "slot1_data.xml")));

		// Clearing the value and leaving for the title scene means only the load can bring back
		// both the scene name and 4.
		data.lastCronologyMission = 0;
		Application.LoadLevel("title");
		Persister.load("slot1");
		Assert.Equal(("map", 4), (Application.loadedLevelName, data.lastCronologyMission));
		Transform back = GameObject.Find("Laco").transform;
		Assert.Equal((new Vector3(1.5f, -2, 3), new Vector3(2, 2, 1), new Vector3(0, 0, 45)), (back.position, back.localScale, back.eulerAngles));
		Player.Frame();

		data.lastCronologyMission = 1;
		Persister.loadScene = false;
		Persister.load("slot1");
		Assert.Equal(4, data.lastCronologyMission);
		// Unity's equality makes a destroyed object equal null, so this shows the decoration was
		// not torn down by a scene reload.
		Assert.True(back != null);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void AfterALoadTheNextSaveWritesTheObjectsTheSceneHolds()
	{
		Host.Boot();
		Persister.setStrategy(new PersistStrategyUnityXML());
		Persister.loadScene = true;
		Application.LoadLevel("map");
		GameObject item = (GameObject)Object.Instantiate(Resources.Load("prefabs/Enfeite"));
		item.name = "Laco";
		Object.DontDestroyOnLoad(item); // still in the reopened scene, with the saved id
		Player.Frame();
		Persister.save("slot1");
		Persister.load("slot1");
		Player.Frame();
		Persister.save("slot2");
		Persister.load("slot2");
		Transform back = GameObject.Find("Laco").transform;

		// The in-place load keeps this object, which is then moved. Loading slot3 with its scene
		// must show the moved position, so the save wrote the live object.
		Persister.loadScene = false;
		Persister.load("slot2");
		back.position = new Vector3(4, 5, 0);
		Persister.save("slot3");
		Persister.loadScene = true;
		Persister.load("slot3");
		Assert.Equal(new Vector3(4, 5, 0), GameObject.Find("Laco").transform.position);
		Assert.Empty(Player.Errors);
	}
}
