// Shared test helper: a clean engine for each test, objects built the way a scene holds them, and the common props of a level.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	static readonly TextWriter stdout = Console.Out;
	// What the test printed, shown when a script threw.
	readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(log);
		Engine.Reset();
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		// The ads manager that the opening scene makes before any level.
		new GameObject("Ads").AddComponent<MyAdsManager>();
	}

	// Each test ends with a check that no script threw.
	public virtual void Dispose()
	{
		Console.SetOut(stdout);
		Assert.True(Engine.Errors == 0, log.ToString());
	}

	// An inactive object, under parent when given, at a local position.
	protected static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var g = new GameObject(name);
		g.SetActive(false);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	// Adds script T (and an AudioSource, as the scenes give every scripted object) to an inactive object, sets it up, then activates it.
	protected static T Make<T>(string name, Action<T> setup = null, GameObject parent = null, float x = 0, float y = 0, bool active = true) where T : Component
	{
		var g = Go(name, parent, x, y);
		var t = g.AddComponent<T>();
		if (g.GetComponent<AudioSource>() == null)
			g.AddComponent<AudioSource>();
		setup?.Invoke(t);
		g.SetActive(active);
		return t;
	}

	protected static BoxCollider2D Box(Component c, float width = 1, float height = 1)
	{
		var box = c.gameObject.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		return box;
	}

	protected static Sprite NewSprite() => Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));

	protected static AudioClip Clip(float seconds = 1) => AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false);

	// The sound player every level has, found by name as "BGScreen".
	protected static SoundEffect Sfx() => Make<SoundEffect>("BGScreen", s => s.audio_DoneAction = new[] { Clip() });

	// Effects are copies of an inactive prefab.
	protected static EffDoneAction Effects() => Make<EffDoneAction>("Effects", e => e.effs = new[] { Go("Eff") });

	protected static CharControl Character(string name = "Char")
	{
		return Make<CharControl>(name, c =>
		{
			c.gameObject.AddComponent<Animator>();
			c.audio_smile = new[] { Clip() };
		});
	}

	// Presses at from, drags to to over some frames, and releases when asked.
	protected static void Drag(Vector3 from, Vector3 to, bool release = true)
	{
		Engine.Press(from);
		Engine.Frame(0.02f);
		for (int i = 1; i <= 5; i++)
		{
			Engine.MoveTo(from + (to - from) * (i / 5f));
			Engine.Frame(0.02f);
		}
		if (release)
		{
			Engine.Release();
			Engine.Frame(0.02f);
		}
	}

	protected static void Click(Vector3 at)
	{
		Engine.Press(at);
		Engine.Frame(0.02f);
		Engine.Release();
		Engine.Frame(0.02f);
	}

	// What the game printed while act ran (the ad stand-in's lines, OpenURL, loaded levels).
	protected static string Printed(Action act)
	{
		var old = Console.Out;
		var writer = new StringWriter();
		Console.SetOut(writer);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(old);
		}
		return writer.ToString();
	}
}
