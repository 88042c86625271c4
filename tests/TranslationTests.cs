/*
 * Runs each check under a chosen device culture. Translations follow CurrentUICulture once the
 * translator initializer has run, and a language with no file falls back to English.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class TranslationTests
{
	static void OnDevice(string culture, Action action)
	{
		CultureInfo old = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		// The finally puts the old culture back even when an assertion throws, so later tests are
		// unaffected.
		try { Host.Boot(); action(); }
		finally { CultureInfo.CurrentUICulture = old; }
	}

	[Fact]
	public void SceneTextsAndStoreItemComeInTheDeviceLanguageOnceTheInitializerRan()
	{
		OnDevice("pt-BR", () =>
		{
			Assert.Equal("Desbloquear tudo", storeAssets.UNLOCK_EVERYTHING.Name);
			Assert.Equal("Desbloquear tudo e remover propagandas", storeAssets.UNLOCK_EVERYTHING.Description);

			// With the flag cleared the label keeps its unaccented text. Setting the flag lets the
			// translation and its shadow copy through on later frames.
			TranslatorInitializer.initialized = false;
			Application.LoadLevel("interlevel-offer");
			TextMesh label = GameObject.Find("Comprar/Texto").GetComponent<TextMesh>();
			Player.Run(0.5f);
			Assert.Equal("Peca ajuda a um adulto", label.text);
			TranslatorInitializer.initialized = true;
			Player.Run(0.3f);
			Assert.Equal("Peça ajuda a um adulto", label.text);
			Assert.Equal(label.text, label.transform.Find("sombra0").GetComponent<TextMesh>().text);
			Assert.Empty(Player.Errors);
		});
	}

	[Fact]
	public void LanguageWithoutAFileFallsBackToEnglishAndAMissingKeyShowsTheKey()
	{
		OnDevice("de-DE", () =>
		{
			Assert.Equal("Summer", Translator.text("Verao"));
			Assert.Equal("Nao existe", Translator.text("Nao existe"));
			Assert.Equal("Unlock everything", storeAssets.UNLOCK_EVERYTHING.Name);

			AmyPersistentData.instance.currentMission = 0;
			Application.LoadLevel("in-game");
			Player.Run(0.1f);
			TextMesh step = GameObject.Find("Tutorial/Balao/Passo1/Texto").GetComponent<TextMesh>();
			Assert.Equal("Pick clothes of\nthe requested\nstyle ", step.text);
			Assert.Equal(step.text, step.transform.Find("sombra0").GetComponent<TextMesh>().text);
			Assert.Empty(Player.Errors);
		});
	}

	/// <summary>
	/// With a limit of 5, both AddBreakLines helpers start a longer word on the current line and
	/// cut it wherever a line fills. In the second case "ab " leaves room for "ab", then come cdefg
	/// and hijkl, and m shares a line with xy.
	/// </summary>
	[Theory]
	[InlineData("abcdefgh", "abcde\nfgh ")]
	[InlineData("ab abcdefghijklm xy", "ab ab\ncdefg\nhijkl\nm xy ")]
	[InlineData("abcdefghij abcdefgh", "abcde\nfghij \nabcde\nfgh ")]
	public void LongWordsAreCutIntoLinesOfTheLimit(string text, string wrapped)
	{
		Assert.Equal(wrapped, Util.AddBreakLines(text, 5));
		Assert.Equal(wrapped, TranslateText.AddBreakLines(text, 5));
	}
}
