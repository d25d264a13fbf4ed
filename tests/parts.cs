/*
 * Tests single game scripts, each built alone in a scene named part and driven by Engine frames:
 * animasi's frame cycling, pausing and loading from Resources, camerafix's letterboxing, and
 * tex3d's sorting layer. Every test reloads the shared static Engine, so the assembly attribute
 * turns off parallel runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class parts {

	static void load(Action build){
		Engine.scenes["part"] = build;
		Engine.load("part");
	}
	static animasi player(string spritename){
		GameObject g = null;
		load(() => {
			g = new GameObject("player");
			g.AddComponent<SpriteRenderer>();
			animasi a = g.AddComponent<animasi>();
			// An empty spritename gets six frames, f0 to f5; any other name gets none, so the
			// frames must come from Resources.
			a.frames = spritename == "" ? Enumerable.Range(0, 6).Select(i => new Sprite { name = "f" + i }).ToArray() : new Sprite[0];
			a.spritename = spritename;
			a.fps = 10f;
			a.listanim = new[] { "0,2", "3,5" };
		});
		return g.GetComponent<animasi>();
	}
	static string[] shown(animasi a, int frames){
		return Enumerable.Range(0, frames).Select(i => {
			Engine.frame(0.1f);
			return a.GetComponent<SpriteRenderer>().sprite.name;
		}).ToArray();
	}

	[Fact]
	public void animasi_plays_its_range_and_changes_it(){
		animasi a = player("");
		// At fps 10 each 0.1 s frame moves on one sprite: starting at f0, the range 0,2 shows f1,
		// then f2, then wraps to f0.
		Assert.Equal(new[] { "f1", "f2", "f0" }, shown(a, 3));
		a.changeanim(1);
		Assert.Equal(new[] { "f4", "f5", "f3" }, shown(a, 3));
	}

	[Fact]
	public void animasi_q_pauses_and_resumes(){
		animasi a = player("");
		Engine.press(KeyCode.Q);
		Assert.Equal(new[] { "f1", "f1", "f1" }, shown(a, 3));
		Engine.press(KeyCode.Q);
		Assert.Equal(new[] { "f1", "f2" }, shown(a, 2));
	}

	[Fact]
	public void animasi_takes_frames_from_resources(){
		string folder = Path.Combine(Application.dataPath, "Resources", "walk");
		Directory.CreateDirectory(folder);
		// The files are written out of order to show that the frames come back sorted by name.
		foreach(string file in new[] { "b.png", "c.png", "a.png" }){
			File.WriteAllText(Path.Combine(folder, file), "");
		}
		animasi a = player("walk");
		Assert.Equal("a", a.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(new[] { "b" }, shown(a, 1));
		Assert.Equal(new[] { "a", "b", "c" }, a.frames.Select(f => f.name));
	}

	static float[] letterbox(int width, int height){
		Camera cam = null;
		load(() => {
			GameObject g = new GameObject("camera");
			cam = g.AddComponent<Camera>();
			g.AddComponent<camerafix>().camerasize = 200f;
		});
		Screen.width = width;
		Screen.height = height;
		Engine.frame(0.1f);
		// Screen is static, so the default size is put back for the tests that follow.
		Screen.width = 1280;
		Screen.height = 720;
		Assert.Equal(200f, cam.orthographicSize);
		return new[] { cam.rect.x, cam.rect.y, cam.rect.width, cam.rect.height }.Select(v => MathF.Round(v, 4)).ToArray();
	}

	[Fact]
	public void camerafix_puts_bars_top_and_bottom_on_a_narrow_screen(){
		// The numbers fit a 16:9 view: 4:3 against 16:9 gives 0.75 of the height, which leaves
		// 0.125 above and below.
		Assert.Equal(new[] { 0f, 0.125f, 1f, 0.75f }, letterbox(800, 600));
	}

	[Fact]
	public void camerafix_puts_bars_at_the_sides_on_a_wide_screen(){
		Assert.Equal(new[] { 0.1f, 0f, 0.8f, 1f }, letterbox(2000, 900));
	}

	[Fact]
	public void tex3d_sets_the_sorting_layer_at_start(){
		Renderer r = null;
		load(() => {
			GameObject g = new GameObject("title");
			r = g.AddComponent<Renderer>();
			g.AddComponent<tex3d>().layername = "front";
		});
		// Start has not run before the first frame, so the layer is still the default.
		Assert.Equal("Default", r.sortingLayerName);
		Engine.frame(0.1f);
		Assert.Equal("front", r.sortingLayerName);
	}
}
