/*
 * Plays the map scene frame by frame through Host and Player and checks its moving scenery: the
 * butterfly's flight out and back, the shop window's pieces, an arrow's fading pulse and the
 * spline wrap modes, the last of these built without booting. Walk and Swing sample a transform
 * once per frame, and Near compares positions within a distance.
 */
using UnityEngine;
using Xunit;
using Wrap = BaseSpline.SplineWrapMode;

// J19: animations and effects.
public class AnimationTests
{
	/// <summary>
	/// The failure message prints both vectors through the stub's ToString, which rounds to one
	/// decimal, so a failing pair can print alike.
	/// </summary>
	internal static void Near(Vector3 expected, Vector3 actual, float within = 0.02f) => Assert.True(Vector3.Distance(expected, actual) < within, expected + " != " + actual);

	/// <summary>Runs frames until done; returns how near the object came to the point on the way.</summary>
	static float Walk(Transform t, Vector3 point, System.Func<bool> done)
	{
		// Stays float.MaxValue if done is already true, since no frame then runs; at most 150
		// frames run, and nothing here checks that done turned true.
		float nearest = float.MaxValue;
		for (int i = 0; i < 150 && !done(); i++)
		{
			Player.Frame();
			nearest = Mathf.Min(nearest, Vector3.Distance(t.position, point));
		}
		return nearest;
	}

	[Fact]
	public void TheButterflyFliesItsPathThenBackThroughNewInnerPointsAndTheMapEffectsEnd()
	{
		Host.Boot();
		Application.LoadLevel("map");
		Transform borboleta = GameObject.Find("Borboleta").transform;
		AnimacaoSpline voo = borboleta.GetComponent<AnimacaoSpline>();
		GameObject brilho = GameObject.Find("Caminho").transform.Find("Brilho").gameObject;
		Assert.True(Walk(borboleta, new Vector3(-2, 4), () => brilho.activeSelf) < 0.15f);
		Near(new Vector3(5, 3), borboleta.position);
		Player.Run(1);
		Near(Vector3.one, brilho.transform.localScale);
		Assert.Equal(2, voo.estado);
		Assert.False(GameObject.Find("Vitrine").transform.Find("Roupa0").gameObject.activeSelf);
		Assert.True(GameObject.Find("Vitrine").transform.Find("Roupa1").gameObject.activeSelf);

		Assert.True(Player.Tap(borboleta.gameObject));
		// The tap is expected to place the spline's second point within x -4..4 and y -1..1; the
		// butterfly must pass within 0.15 of that point raised by 3 in y before estado is 2 again.
		Vector3 inner = voo.spline.Spline.m_points[1].m_point;
		Assert.InRange(inner.x, -4, 4);
		Assert.InRange(inner.y, -1, 1);
		Assert.True(Walk(borboleta, inner + new Vector3(0, 3), () => voo.estado == 2) < 0.15f);
		Near(new Vector3(-5, 3), borboleta.position);
		Assert.NotEqual(Vector2.zero, borboleta.renderer.material.mainTextureOffset);

		// The cloud comes back to its first point after a loop; the arrow's pulses and the window's
		// growth are over.
		SplineTest nuvem = GameObject.Find("Nuvem").GetComponent<SplineTest>();
		// Runs for the spline's length less the cloud's m_position, after which the cloud should
		// be back at its first point.
		Player.Run(((BezierSplineComponent)nuvem.m_spline).Spline.Length - nuvem.m_position);
		Near(new Vector3(-4, 3.5f, 2), nuvem.transform.position, 0.05f);
		// Assert.Equal goes through Vector3.Equals, which compares exactly, not the approximate ==
		// operator, so these scales must have settled at exactly 1.
		Assert.Equal(Vector3.one, GameObject.Find("Selecao/SetaDireita").transform.localScale);
		Assert.Equal(Vector3.one, GameObject.Find("Vitrine").transform.localScale);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheShopWindowBringsAPieceToItsOwnTargetAndMovesOnFromThere()
	{
		Host.Boot();
		Application.LoadLevel("map");
		Transform vitrine = GameObject.Find("Vitrine").transform;
		Vector3 segundo = new Vector3(1, 0);
		vitrine.GetComponent<ShowClothes>().targetPosition2 = segundo;
		// A piece that draws the second target rests there, then goes for the next one.
		GameObject parada = null;
		// Each frame scans the window's first three children and keeps the last active one within
		// 0.02 of the second target; the loop stops once that piece goes inactive, or after 1500
		// frames.
		for (int i = 0; i < 1500 && (parada == null || parada.activeSelf); i++)
		{
			Player.Frame();
			for (int c = 0; c < 3; c++)
				if (vitrine.GetChild(c).gameObject.activeSelf && Vector3.Distance(vitrine.GetChild(c).localPosition, segundo) < 0.02f)
					parada = vitrine.GetChild(c).gameObject;
		}
		Assert.False(parada == null || parada.activeSelf);
	}

	/// <summary>The smallest and largest width the object takes over the time.</summary>
	static (float, float) Swing(Transform t, float seconds)
	{
		// s grows by 1/30 per frame, so about 30 frames are sampled for each second asked.
		float min = t.localScale.x, max = min;
		for (float s = 0; s < seconds; s += 1f / 30)
		{
			Player.Frame();
			(min, max) = (Mathf.Min(min, t.localScale.x), Mathf.Max(max, t.localScale.x));
		}
		return (min, max);
	}

	[Fact]
	public void AFadingPulseStaysWithinItsFirstSwingAndSwingsFullyAgainOnceReenabled()
	{
		Host.Boot();
		Application.LoadLevel("map");
		Transform seta = GameObject.Find("Selecao/SetaDireita").transform;
		pulsando pulso = seta.GetComponent<pulsando>();
		pulso.loop = true;
		pulso.diminuicaoDaVariacao = 4; // 10% swings, then 6%, 2% and none
		(float min, float max) = Swing(seta, 5);
		Assert.True(min >= 0.9f - 1e-4f && max <= 1.1f + 1e-4f, min + " .. " + max);
		Assert.Equal(1, seta.localScale.x, 4);
		seta.gameObject.SetActive(false);
		seta.gameObject.SetActive(true);
		(min, max) = Swing(seta, 1);
		Assert.Equal(0.9f, min, 4);
		Assert.Equal(1.1f, max, 4);
	}

	[Fact]
	public void WrapModesFoldDistancesIntoThePathAndALoopClosesIt()
	{
		// For length 10: Loop takes -3 to 7 and Repeat takes 25 to 5; PingPong reflects, so -3
		// gives 3, 13 gives 10 - 3 = 7, and 23, one 20-unit round trip past 3, gives 3; Once
		// clamps to 0 and 10.
		Assert.Equal(7, SplineUtil.WrapPosition(Wrap.Loop, -3, 10), 4);
		Assert.Equal(5, SplineUtil.WrapPosition(Wrap.Repeat, 25, 10), 4);
		Assert.Equal(3, SplineUtil.WrapPosition(Wrap.PingPong, -3, 10), 4);
		Assert.Equal(7, SplineUtil.WrapPosition(Wrap.PingPong, 13, 10), 4);
		Assert.Equal(3, SplineUtil.WrapPosition(Wrap.PingPong, 23, 10), 4);
		Assert.Equal(0, SplineUtil.WrapPosition(Wrap.Once, -3, 10));
		Assert.Equal(10, SplineUtil.WrapPosition(Wrap.Once, 13, 10));

		// Closing the loop adds the square's fourth side, so Loop's length is expected from 16;
		// after the switch to Once, Build is called and only three sides remain, from 12.
		BezierSpline spline = new BezierSpline { WrapMode = Wrap.Loop };
		foreach (Vector3 p in new[] { new Vector3(0, 0), new Vector3(4, 0), new Vector3(4, 4), new Vector3(0, 4) })
			spline.m_points.Add(new BezierSpline.BezierSplinePoint { m_point = p });
		Assert.InRange(spline.Length, 16, 20);
		Near(spline.GetPosition(1), spline.GetPosition(spline.Length + 1), 0.001f);
		spline.WrapMode = Wrap.Once;
		spline.Build();
		Near(new Vector3(0, 4), spline.GetPosition(spline.Length + 5), 0.001f);
		Near(new Vector3(0, 0), spline.GetPosition(-5), 0.001f);
		Assert.InRange(spline.Length, 12, 14);
	}
}
