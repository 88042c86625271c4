/*
 * Each test starts from a fresh boot, either through Host.Boot or OutfitTests.Play, and loads a
 * scene. It then plays scripted touches through Touch, one touch phase per frame, and checks
 * scroller indices, local positions and component state after fixed stretches of play. Every test
 * ends by asserting that Player.Errors is empty.
 */
using UnityEngine;
using Xunit;

// J18: menus and scrolling.
public class ControlTests
{
	/// <summary>A touch at a world point for one frame.</summary>
	internal static void Touch(float x, float y, TouchPhase phase)
	{
		// The world point is projected through the main camera, so tests can give touch positions
		// in scene units. The frame that follows delivers exactly one phase, which means a Began
		// and an Ended in consecutive calls make a short tap.
		Player.Touch(Camera.main.WorldToScreenPoint(new Vector3(x, y)), phase);
		Player.Frame();
	}

	static void Near(Vector3 expected, Vector3 actual) => AnimationTests.Near(expected, actual);

	[Fact]
	public void WorldsTurnToTheNextMissionFollowADragSnapOnReleaseAndATapOpensTheWorld()
	{
		Host.Boot();
		// This value must be set before the map loads; with it, the scroller has turned to index 1
		// once 1.5 seconds have run.
		AmyPersistentData.instance.lastCronologyMission = 19;
		Application.LoadLevel("map");
		Player.Run(1.5f);
		fishEyeScroll scroll = GameObject.Find("Mundos").GetComponent<fishEyeScroll>();
		Transform mundos = scroll.transform;
		Assert.Equal(1, scroll.selected);
		// The selected world sits at the origin at scale 3, and its neighbour sits 4 units to the
		// right at scale 2.
		Near(Vector3.zero, mundos.GetChild(1).localPosition);
		Near(new Vector3(3, 3, 1), mundos.GetChild(1).localScale);
		Near(new Vector3(4, 0, 1), mundos.GetChild(2).localPosition);
		Near(new Vector3(2, 2, 1), mundos.GetChild(2).localScale);

		// 1.3 worlds to the left, released: the whole world 2, then no further than the last one.
		Touch(1, 0, TouchPhase.Began);
		// Eight moves of 0.65 drag the finger 5.2 units left, from x 1 to -4.2, and selected rises
		// from 1 to 2.3, so 4 units of drag turn one world (5.2 / 4 = 1.3).
		for (int i = 1; i <= 8; i++)
			Touch(1 - 0.65f * i, 0, TouchPhase.Moved);
		Assert.Equal(2.3f, scroll.selected, 3);
		// The release adds no further movement, and selected snaps from 2.3 to the whole index 2.
		Touch(-4.2f, 0, TouchPhase.Ended);
		Assert.Equal(2, scroll.selected);
		Touch(4, 0, TouchPhase.Began);
		// Eight moves of 2 units each give a drag of 16 units, four worlds' worth, yet selected is
		// still 2 after release.
		for (int i = 1; i <= 8; i++)
			Touch(4 - 2 * i, 0, TouchPhase.Moved);
		Touch(-12, 0, TouchPhase.Ended);
		Assert.Equal(2, scroll.selected);
		Player.Run(1.5f);
		Near(Vector3.zero, mundos.GetChild(2).localPosition);

		// The tap on SetaEsquerda lowers selected from 2 to 1 at once, before any further frames
		// run.
		Assert.True(Player.Tap(GameObject.Find("Selecao/SetaEsquerda")));
		Assert.Equal(1, scroll.selected);
		Player.Run(1);
		Assert.Equal(3, ControlTextureVisible.materialsUsages["mapa/mundos"]);
		// This short tap lands on the centred world; it hides Mundos and empties
		// ControlTextureVisible.loadedMaterials, and one second later Missoes2 has reached scale
		// one.
		Touch(0, 0, TouchPhase.Began);
		Touch(0, 0, TouchPhase.Ended);
		Assert.False(mundos.gameObject.activeInHierarchy);
		Assert.Empty(ControlTextureVisible.loadedMaterials);
		Player.Run(1);
		Assert.Equal(Vector3.one, GameObject.Find("Missoes2").transform.localScale);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheSelectedBarFollowsADragAndSpringsBackWithinItsBoundsOnRelease()
	{
		OutfitTests.Play(0);
		OutfitTests.Use("item0601");
		Player.Run(1);
		Transform bar = GameObject.Find("Menu/BarraSubmenu/Selected").transform;
		// The touch begins 2 units above the bar, and six moves of 0.5 then drag it 3 units down;
		// a local y below -0.5 shows the bar follows the finger.
		Vector3 at = bar.position + new Vector3(0, 2);
		Touch(at.x, at.y, TouchPhase.Began);
		for (int i = 1; i <= 6; i++)
			Touch(at.x, at.y - 0.5f * i, TouchPhase.Moved);
		Assert.True(bar.localPosition.y < -0.5f);
		Touch(at.x, at.y - 3, TouchPhase.Ended);
		// After release, 1.5 seconds are enough for the bar to return to local zero.
		Player.Run(1.5f);
		Near(Vector3.zero, bar.localPosition);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void AHolderWhosePanelSitsAsideAndWhoseRowStartsPastZeroSettlesWithinItsRow()
	{
		Host.Boot();
		AmyPersistentData.instance.currentMission = 0;
		Application.LoadLevel("in-game");
		Transform painel = GameObject.Find("PainelCenarios").transform, cenarios = painel.Find("Cenarios");
		// Before the holder starts: its panel 2 to the right, its row from x 2 to 8.
		painel.GetComponent<animationMenu>().target = new Vector3(2, -3.5f);
		for (int i = 0; i < 4; i++)
			cenarios.GetChild(i).localPosition += new Vector3(2, 0);
		Player.Run(1);
		// The holder settles at -2, so its first item, now at local x 2, lands at the panel's
		// centre (2 + -2 = 0).
		Near(new Vector3(-2, 0), cenarios.localPosition);

		// Dragged past the last slot, released: the last item comes to the panel's centre.
		Touch(2, -3.5f, TouchPhase.Began);
		// The moves go to x -1, -2 and -3 and then hold at -3 for the remaining 15 frames, a
		// 5-unit drag from x 2.
		for (int i = 0; i < 18; i++)
			Touch(i < 3 ? -1 - i : -3, -3.5f, TouchPhase.Moved);
		Touch(-3, -3.5f, TouchPhase.Ended);
		Player.Run(1);
		// The holder ends at -8, which puts the last item at x 8 on the panel's centre (8 + -8 =
		// 0).
		Near(new Vector3(-8, 0), cenarios.localPosition);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void MenusSlideTheHolderClampsAndSnapsArrowsMoveItAndTheSliderSetsAlpha()
	{
		OutfitTests.Play(0);
		Player.Run(1);
		Transform painel = GameObject.Find("PainelCenarios").transform, cenarios = painel.Find("Cenarios");
		Near(new Vector3(0, -3.5f), painel.localPosition);
		Near(new Vector3(3, 0), GameObject.Find("Menu/BarraSubmenu").transform.localPosition);
		Near(new Vector3(0, 0.5f), painel.Find("AbaCenarios/Marcador").localPosition);
		Near(new Vector3(0, 2), GameObject.Find("Dica").transform.localPosition);

		// Dragged past the last slot while held; released, it settles on the last slot.
		Touch(0, -3.5f, TouchPhase.Began);
		// The moves reach x -3, -4 and -5 and then hold at -5; while the finger stays down, the
		// holder goes below -6.5, past the -6 where it settles after release.
		for (int i = 0; i < 18; i++)
			Touch(i < 3 ? -3 - i : -5, -3.5f, TouchPhase.Moved);
		Assert.True(cenarios.localPosition.x < -6.5f);
		Touch(-5, -3.5f, TouchPhase.Ended);
		Player.Run(1);
		Near(new Vector3(-6, 0), cenarios.localPosition);

		// A Began and an Ended at the panel's centre form a tap, after which selectMenu.current
		// reads CASA.
		Touch(0, -3.5f, TouchPhase.Began);
		Touch(0, -3.5f, TouchPhase.Ended);
		Assert.Equal(selectMenu.CENARIO.CASA, selectMenu.current);
		Assert.True(Player.Tap(painel.Find("AbaCenarios").gameObject));
		// After AbaCenarios is tapped, SetaEsquerda moves the holder from -6 to -4, one slot of 2
		// units.
		Assert.True(Player.Tap(painel.Find("SetaEsquerda").gameObject));
		Player.Run(1);
		Near(new Vector3(-4, 0), cenarios.localPosition);

		// The hint's Ok slides it away and opens the make-up panel with the slider.
		Assert.True(Player.Tap(GameObject.Find("Dica/Ok")));
		Player.Run(1);
		Assert.Null(GameObject.Find("Dica"));
		Assert.False(painel.gameObject.activeSelf);
		GameObject blush = GameObject.Find("Maquiagem/Blush");
		Assert.Null(blush.transform.parent.GetComponent<OnEnableStartAnimation>());
		Assert.Equal(new Vector3(0, -3.5f, 0), blush.transform.parent.localPosition);
		Assert.True(Player.Tap(blush));
		// The handle is tapped and then moved to x 1 before release; with the handle at that
		// point, the Bochechas material's alpha is 0.25, checked to three decimals.
		Assert.True(Player.Tap(GameObject.Find("Slider/Handle")));
		Touch(1, 3.5f, TouchPhase.Moved);
		Touch(1, 3.5f, TouchPhase.Ended);
		Assert.Equal(0.25f, GameObject.Find("Bochechas").renderer.material.color.a, 3);
		Player.Run(1);
		Assert.Equal(Vector3.one, blush.transform.localScale);
		Assert.Empty(Player.Errors);
	}
}
