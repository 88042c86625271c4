using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ResultTests
{
	[Fact]
	public void WinCarriesAmyHighlightsTheStyleItemsThenThePopupKeepsTheBestStarsAndOffersTheGift()
	{
		OutfitTests.Play(0);
		string folder = Application.persistentDataPath;
		AmyPersistentData.instance.estrelas[0] = 3;
		OutfitTests.Use("item0601", "item0701", "item0201");
		Player.Tap(GameObject.Find("Interface/Go"));

		// A win (8 points of VERAO: two stars) carries the dressed Amy into the result scene.
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(80, pontuacao.currentXp);
		Assert.Empty(sendToSelected.selecteds);
		Assert.NotNull(GameObject.Find("Amy-Final/Item06/01"));
		Assert.NotNull(GameObject.Find("Amy-Final/Item02/01B"));
		Assert.Null(GameObject.Find("Amy-Final/Item06/00"));

		// Each item of the mission's style gets its points (x10); the popup waits for the labels.
		HashSet<GameObject> labels = new HashSet<GameObject>();
		List<string> points = new List<string>();
		GameObject popup = GameObject.Find("Resultado").transform.Find("PopupFinal").gameObject;
		while (!popup.activeSelf)
		{
			Player.Frame();
			foreach (GameObject label in Object.FindObjectsOfType(typeof(GameObject)))
				if (label.name == "estrela(Clone)" && labels.Add(label))
					points.Add(label.transform.Find("texto").GetComponent<TextMesh>().text);
		}
		Assert.Equal(new[] { "40", "40" }, points);
		Assert.All(labels, l => Assert.True(l == null));

		// Two stars show, the best (three) is kept, the next mission opens; the gift comes after.
		Player.Run(1.5f);
		Assert.True(popup.transform.Find("Estrela2").gameObject.activeSelf);
		Assert.False(popup.transform.Find("Estrela3").gameObject.activeSelf);
		Assert.Equal(0, AmyPersistentData.instance.lastCronologyMission);
		Assert.NotNull(GameObject.Find("Resultado/Presente"));
		Player.Run(4);
		Assert.Null(GameObject.Find("Resultado/Presente"));
		Assert.Equal("menu0901", GameObject.Find("Resultado/Recompensas/Recompensa/Imagem").renderer.material.name);
		Assert.Empty(Player.Errors);

		Host.Boot(folder);
		Assert.Equal(3, AmyPersistentData.instance.estrelas[0]);
		Assert.Equal(0, AmyPersistentData.instance.lastCronologyMission);
	}
}
