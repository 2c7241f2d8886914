/*
 * Tests animation components by stepping the engine in fixed time steps. The pooled animations
 * (falling box, unit explosion) are instantiated from an inactive template. Their copy is found by
 * its "(Clone)" name, turns inactive when finished, and is reused by the next Instantiate instead
 * of a second clone being made. The other tests check per-step math of rotation, recoil, vertex
 * waves and UV rotation, and the null handling of SafeInvoke.
 */
using System;
using GameUtils;
using UnityEngine;
using Xunit;

public class AnimationTests : GameTest
{
	static void Mission()
	{
		StartGame();
		// Loads the Mission scene directly after boot, so scene objects such as Target1 and
		// GameWorldSpace exist.
		Application.LoadLevel("Mission");
		Engine.Step();
	}

	static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		// The templates stay inactive so that only their clones run; Unity does not update
		// inactive objects.
		go.SetActive(false);
		return go;
	}

	static T Make<T>() where T : Component { return new GameObject("Test").AddComponent<T>(); }

	/// <summary>
	/// The tolerance absorbs float error accumulated over several steps, and the message prints the
	/// actual vector.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, actual.x + " " + actual.y + " " + actual.z); }

	[Fact]
	public void BoxFallsToGroundExplodesAndGoesBackToPool()
	{
		Mission();
		GameWorldSpace.Find().groundHeight = 4.5f;
		GameObject boom = Inactive("Boom");
		BoxFalldownAnimation box = Inactive("Box").AddComponent<BoxFalldownAnimation>();
		box.explosionEffect = boom.AddComponent<Effect>();
		box.gravity = 10;
		box.Instantiate(new Vector3(5, 10, 0), Quaternion.identity);
		GameObject copy = GameObject.Find("Box(Clone)");
		// With gravity 10 and ground height 4.5, the box dropped from y 10 rests at y 4 after six
		// 0.1 s steps, with no explosion yet. The seventh step hides it and spawns the explosion
		// at the same point.
		Steps(6, 0.1f);
		Near(new Vector3(5, 4, 0), copy.transform.position);
		Assert.Null(GameObject.Find("Boom(Clone)"));
		Engine.Step(0.1f);
		Assert.False(copy.activeSelf);
		Near(new Vector3(5, 4, 0), GameObject.Find("Boom(Clone)").transform.position);
		// A second Instantiate reactivates the same pooled copy at the new position.
		box.Instantiate(new Vector3(0, 20, 0), Quaternion.identity);
		Assert.True(copy.activeSelf);
		Near(new Vector3(0, 20, 0), copy.transform.position);
	}

	[Fact]
	public void UnitExplosionReturnsToPoolWhenEmitterStops()
	{
		GameObject prefab = Inactive("Unit");
		UnitExplosionAnimation unit = prefab.AddComponent<UnitExplosionAnimation>();
		unit.explosionEffect = prefab.AddComponent<ParticleSystem>();
		unit.emitter = prefab.AddComponent<GeometryEmitter>();
		unit.emitter.duration = 0.5f;
		unit.Instantiate(Vector3.zero, Quaternion.identity);
		GameObject copy = GameObject.Find("Unit(Clone)");
		Assert.True(copy.GetComponent<ParticleSystem>().isPlaying);
		// With an emitter duration of 0.5 s, the copy is still active at 0.4 s and inactive by 0.7
		// s. It then returns to the pool.
		Steps(4, 0.1f);
		Assert.True(copy.activeSelf);
		Steps(3, 0.1f);
		Assert.False(copy.activeSelf);
		unit.Instantiate(Vector3.one, Quaternion.identity);
		Steps(2, 0.1f);
		Assert.True(copy.activeSelf);
	}

	[Fact]
	public void DamageAnimationFollowsTargetArmor()
	{
		Mission();
		GameObject smoke = Inactive("Smoke");
		DamageAnimation damage = smoke.AddComponent<DamageAnimation>();
		damage.target = GameObject.Find("Target1").GetComponent<Target>();
		ParticleSystem effect = damage.effect = smoke.AddComponent<ParticleSystem>();
		smoke.SetActive(true);
		Engine.Step();
		Assert.True(effect.isPlaying);
		// The smoke plays from the start but emits nothing while the target is undamaged. A hit of
		// 25 raises the rate to 0.5, and the hit that destroys the target stops the effect.
		Assert.Equal(0f, effect.emissionRate);
		Commands.Run("hit Target1 25");
		Assert.Equal(0.5f, effect.emissionRate, 4);
		Commands.Run("hit Target1 75");
		Assert.False(effect.isPlaying);
	}

	[Fact]
	public void PingPongSwingsNormalBetweenAngles()
	{
		PingPongRotateAnimation a = Make<PingPongRotateAnimation>();
		float s = Mathf.Sin(15 * Mathf.Deg2Rad), c = Mathf.Cos(15 * Mathf.Deg2Rad);
		Engine.Step(1f);
		// With default settings the normal swings 15 degrees either side of up: tilted toward -z
		// at 1 s, toward +z at 2 s, and back at up at 2.5 s.
		Near(new Vector3(0, c, -s), a.normal);
		Engine.Step(1f);
		Near(new Vector3(0, c, s), a.normal);
		Engine.Step(0.5f);
		Near(Vector3.up, a.normal);
	}

	[Fact]
	public void SelfRotateTurnsByRateTimesStep()
	{
		SelfRotateAnimation a = Make<SelfRotateAnimation>();
		a.rotate = new Vector3(0, 0, 90);
		// Rotating 90 degrees per second about z for two 0.5 s steps turns up into left.
		Steps(2, 0.5f);
		Near(Vector3.left, a.transform.up);
	}

	[Fact]
	public void RecoilJumpsToForceAndEasesBack()
	{
		RecoilAnimation r = Make<RecoilAnimation>();
		r.localPosition = new Vector3(1, 2, 0);
		r.force = new Vector3(0, -4, 0);
		r.time = 2;
		// The clock runs before Play, so the easing is measured from Play and not from scene
		// start.
		Engine.Step(3f);
		r.Play();
		// Play jumps the position by force: (1,2) + (0,-4) = (1,-2). It eases back in a straight
		// line over time 2: a quarter of the way, (1,-1), at 0.5 s, and at rest after 2 s.
		Near(new Vector3(1, -2, 0), r.localPosition);
		Engine.Step(0.5f);
		Near(new Vector3(1, -1, 0), r.localPosition);
		Engine.Step(2f);
		Near(new Vector3(1, 2, 0), r.localPosition);
	}

	[Fact]
	public void VertexSinMovesVerticesOnlyWhileVisible()
	{
		GameObject go = new GameObject("Wave");
		go.AddComponent<MeshRenderer>();
		Mesh mesh = go.AddComponent<MeshFilter>().mesh;
		mesh.vertices = new Vector3[3];
		go.AddComponent<VertexSinAnimation>();
		Engine.Step(0.5f);
		// Vertex 1's height follows 0.05·sin(phase). A step while the renderer is disabled leaves
		// the vertices untouched.
		Assert.Equal(Mathf.Sin(2.4f) * 0.05f, mesh.vertices[1].y, 5);
		go.renderer.enabled = false;
		Engine.Step(0.5f);
		Assert.Equal(Mathf.Sin(2.4f) * 0.05f, mesh.vertices[1].y, 5);
		go.renderer.enabled = true;
		Engine.Step(0.5f);
		Assert.Equal(Mathf.Sin(4.4f) * 0.05f, mesh.vertices[1].y, 5);
	}

	[Fact]
	public void UVRotationsAgreeAndKeepOtherIndexes()
	{
		Vector2[] a = { new Vector2(0, 0), new Vector2(2, 1), new Vector2(1, 2), new Vector2(3, 3) }, b = (Vector2[])a.Clone();
		Vector2[] expected = { new Vector2(0, 0), new Vector2(1, 2), new Vector2(0, 1), new Vector2(3, 3) };
		// Both rotate only indexes 1 and 2, in place, by 90 degrees around (1,1). For example
		// (2,1) is offset (1,0), turns to (0,1) and gives (1,2). Indexes 0 and 3 keep their
		// values.
		Assert.Same(a, UVRotate.RotateUVArowndQuat(Vector2.one, a, 90, 1, 2));
		Assert.Same(b, UVRotate.RotateUVArownd(Vector2.one, b, 90, 1, 2));
		for (int i = 0; i < a.Length; i++) Assert.True(a[i] == expected[i] && b[i] == expected[i], i.ToString());
	}

	[Fact]
	public void SafeInvokeCallsOnlyWhenSet()
	{
		int got = 0;
		((Action)null).SafeInvoke();
		((Action<int>)null).SafeInvoke(1);
		((Action<int>)(x => got = x)).SafeInvoke(7);
		Assert.Equal(7, got);
		// A null Func returns its default result: 0 for int and null for string.
		Assert.Equal(0, ((Func<int>)null).SafeInvoke());
		Assert.Null(((Func<int, string>)null).SafeInvoke(1));
		Assert.Equal("v3", ((Func<int, string>)(x => "v" + x)).SafeInvoke(3));
	}
}
