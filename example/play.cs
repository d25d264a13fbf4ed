// The engine's part for this game: makes the objects of its scenes in code, runs frames, takes
// typed commands and prints the screen as text.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class play {
	public const float step = 0.05f;

	public static void Main(){
		scenes();
		Engine.load("title");
		Console.Write(screen());
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null){
			Console.Write(command(line));
		}
	}

	public static void scenes(){
		Engine.scenes["title"] = title;
		Engine.scenes["tes"] = tes;
	}

	public static string command(string line){
		// A count of 2 keeps everything after the first word as one name, so "click yes1" gives
		// the name yes1; a blank line gives no words and falls to the default case.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words[1] : null;
		switch(words.Length > 0 ? words[0] : ""){
			case "click":
				// A bare click leaves the name null, so nothing matches and the click goes ahead
				// with no target: the mouse is down for that frame, but no object gets
				// OnMouseDown.
				GameObject target = Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);
				if(name != null && target == null){
					return "no active object " + name + "\n";
				}
				Engine.click(target);
				Engine.frame(step);
				break;
			case "key":
				// TryParse also accepts numbers such as 7 that name no key, so IsDefined rejects
				// those; a missing name fails the parse.
				if(!Enum.TryParse(name, out KeyCode key) || !Enum.IsDefined(key)){
					return "no key " + name + "\n";
				}
				Engine.press(key);
				Engine.frame(step);
				break;
			case "wait":
				if(!float.TryParse(name, CultureInfo.InvariantCulture, out float seconds)){
					return "wait takes seconds\n";
				}
				// The frame count is rounded, so wait 1.5 runs 30 frames and a negative wait runs
				// none; the loop stops early once the game quits.
				for(int i = 0; i < Math.Round(seconds / step) && !Engine.quit; i++){
					Engine.frame(step);
				}
				break;
			default:
				// An unknown command runs no frame and prints no screen.
				return "unknown command: " + line + "\n";
		}
		return screen();
	}

	public static string screen(){
		Camera cam = Camera.main;
		Vector3 c = cam.transform.position;
		float height = cam.orthographicSize;
		// Half the visible width is the half-height scaled by the viewport's aspect: with size
		// 225, a 1280 by 720 screen and a full rect it is 225 × 1280 / 720 = 400, so only objects
		// within 400 across and 225 up or down from the camera are listed.
		float width = height * Screen.width * cam.rect.width / (Screen.height * cam.rect.height);
		StringBuilder text = new StringBuilder("camera " + at(c) + "\n");
		foreach(GameObject g in Engine.objects){
			Vector3 p = g.transform.position;
			TextMesh words = g.GetComponent<TextMesh>();
			// Only the object's own active flag is tested, and only objects with text or a
			// renderer are listed.
			if(g.activeSelf && (words != null || g.GetComponent<Renderer>() != null) && Math.Abs(p.x - c.x) <= width && Math.Abs(p.y - c.y) <= height){
				text.Append("  " + g.name + " " + at(p) + (words == null ? "" : ": " + words.text) + "\n");
			}
		}
		foreach(AudioClip clip in Engine.played){
			text.Append("  sound " + clip.name + "\n");
		}
		// Cleared so that each sound is printed once, on the screen that follows the frame that
		// played it.
		Engine.played.Clear();
		return text.ToString();
	}
	static string at(Vector3 p){
		// "0.#" prints at most one decimal, with a point in every culture, so 399.96 prints as
		// 400.
		return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#})", p.x, p.y);
	}

	static GameObject camera(){
		GameObject cam = new GameObject("camera");
		cam.transform.position = new Vector3(0f, 0f, -10f);
		float size = 225f;
		cam.AddComponent<Camera>().orthographicSize = size;
		cam.AddComponent<camerafix>().camerasize = size;
		return cam;
	}
	static GameObject sprite(string name, float x, float y){
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0f);
		g.AddComponent<SpriteRenderer>();
		return g;
	}
	static GameObject text(string name, GameObject cam, float x, string words){
		GameObject g = new GameObject(name);
		// The parent is set before localPosition, so the text moves with the camera and sits 120
		// below its centre.
		g.transform.parent = cam.transform;
		g.transform.localPosition = new Vector3(x, -120f, 10f);
		g.AddComponent<TextMesh>().text = words;
		return g;
	}
	static string[] lines(string name){
		return new[] { name + ": first line", name + ": last line" };
	}
	static textbox_s textbox(string name, GameObject cam){
		textbox_s t = text(name, cam, 0f, lines(name)[0]).AddComponent<textbox_s>();
		t.dialogs = lines(name);
		return t;
	}
	static GameObject button(string name, GameObject cam, bool rest){
		GameObject g = text(name, cam, 200f, name);
		g.AddComponent<tombol>().rest = rest;
		// Buttons start inactive, so screen leaves them out and a named click cannot find them
		// until they are activated.
		g.SetActive(false);
		return g;
	}

	static void title(){
		GameObject cam = camera();
		new GameObject("managerz").AddComponent<managerz>();
		GameObject start = text("play", cam, 200f, "play");
		start.AddComponent<tapp>();
		start.SetActive(false);
		textbox_z t = text("title", cam, 0f, lines("title")[0]).AddComponent<textbox_z>();
		t.dialogs = lines("title");
		t.delay = 1f;
		t.btn = start;
	}

	static void tes(){
		GameObject cam = camera();
		GameObject player = sprite("player", -200f, -100f);
		GameObject kucing = sprite("kucing", 550f, 100f);
		GameObject pohon = sprite("pohon", 700f, 0f);
		GameObject koper = sprite("koper", 1250f, -100f);
		GameObject polisi = sprite("polisi", 1500f, -100f);
		GameObject ikan = sprite("ikan", 1900f, -150f);
		GameObject kapal = sprite("kapal", 1900f, -120f);
		GameObject mafia = sprite("mafia", 4900f, -100f);

		animasi a = player.AddComponent<animasi>();
		// There are sixteen named frames in eight pairs, 0,1 then 2,3 up to 14,15. As in the parts
		// tests, frames are given here and spritename is left empty; there, a non-empty name takes
		// the frames from Resources instead.
		a.frames = Enumerable.Range(0, 16).Select(i => new Sprite { name = "player" + i }).ToArray();
		a.spritename = "";
		a.fps = 8f;
		a.listanim = Enumerable.Range(0, 8).Select(i => 2 * i + "," + (2 * i + 1)).ToArray();
		Splayer s = player.AddComponent<Splayer>();
		(s.kucing, s.pohon, s.koper, s.polisi, s.ikan, s.kapal) = (kucing, pohon, koper, polisi, ikan, kapal);
		s.mydialog = Enumerable.Range(0, 12).Select(i => textbox("dialog" + i, cam)).Select(t => {
			t.inbetween = true;
			return t.gameObject;
		}).ToArray();

		GameObject m = new GameObject("manager");
		m.AddComponent<AudioSource>();
		manager mgr = m.AddComponent<manager>();
		(mgr.player, mgr.cam, mgr.kucing, mgr.pohon, mgr.koper, mgr.polisi, mgr.ikan, mgr.mafia) = (player, cam, kucing, pohon, koper, polisi, ikan, mafia);
		mgr.sfxs = new[] { "shot", "meow", "wave", "punch" }.Select(n => new AudioClip { name = n }).ToArray();
		mgr.tmscale = 1f;
		mgr.posisilevel = new[] { 0f, 600f };
		mgr.fileName = "dialog.txt";
		mgr.restbtn = button("restart", cam, true);
		// textbox0 has nobtn and no button. textbox1 to textbox5 each get an inactive yes button
		// named by their index, which the story tests click as yes1 to yes5.
		mgr.textbox = Enumerable.Range(0, 6).Select(i => textbox("textbox" + i, cam)).Select((t, i) => {
			t.nobtn = i == 0;
			t.btn = i == 0 ? null : button("yes" + i, cam, false);
			t.delay = 1f;
			return t.gameObject;
		}).ToArray();
		// Each of the five endings is a hidden sprite with a TextMesh, so once it is shown, screen
		// lists it with its words.
		mgr.endingscene = Enumerable.Range(0, 5).Select(i => {
			GameObject g = sprite("ending" + i, 0f, 0f);
			g.AddComponent<TextMesh>().text = "ending " + i;
			g.AddComponent<tex3d>().layername = "ending";
			g.SetActive(false);
			return g;
		}).ToArray();
	}
}
