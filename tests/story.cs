/*
 * Plays the tes scene through play.command, as a player would, and checks where the camera, player
 * and ship end up, which question or ending shows and which sounds played. next clicks past
 * dialogs until a question or an ending is active, and answer feeds it one y or n per question.
 * All command output goes to log, which the sound check reads back.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class story {
	StringBuilder log = new StringBuilder();

	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts from a freshly loaded tes
	/// scene.
	/// </summary>
	public story(){
		play.scenes();
		Engine.load("tes");
	}
	void run(params string[] commands){
		foreach(string c in commands){
			log.Append(play.command(c));
		}
	}
	static GameObject find(string name){
		return Engine.objects.First(g => g.name == name);
	}
	static Vector3 camera(){
		return Camera.main.transform.position;
	}
	// Clicks through the dialogs that show until a question or an ending shows, and returns it.
	GameObject next(){
		// Capped at 100 steps, so a stuck story returns null and the caller fails instead of
		// looping forever.
		for(int i = 0; i < 100; i++){
			// Takes the first match in creation order: dialogs, then textbox0 to textbox5, then
			// endings.
			GameObject g = Engine.objects.FirstOrDefault(o => o.activeSelf && (o.name.StartsWith("dialog") || o.name.StartsWith("textbox") || o.name.StartsWith("ending")));
			if(g != null && !g.name.StartsWith("dialog") && g.name != "textbox0"){
				return g;
			}
			run(g == null ? "wait 0.5" : "click");
		}
		return null;
	}
	// Answers the questions in turn, 'y' by the yes button and 'n' by letting it time out.
	GameObject answer(string answers){
		foreach(char a in answers){
			// textbox3 gives level 3, so its button is yes3.
			string level = next().name.Substring("textbox".Length);
			run("click", "wait 1.5", a == 'y' ? "click yes" + level : "wait 3.5");
		}
		return next();
	}

	[Fact]
	public void start_shows_the_intro_then_level_1(){
		run("wait 0.4");
		Assert.False(find("textbox0").activeSelf);
		run("wait 0.2", "click", "wait 2");
		Assert.Equal((600f, 400f), (camera().x, find("player").transform.position.x));
		Assert.False(find("textbox1").activeSelf);
		run("wait 0.6");
		Assert.True(find("textbox1").activeSelf);
	}

	[Fact]
	public void yes_plays_the_yes_scene_then_the_next_question(){
		Assert.Equal("textbox2", answer("y").name);
		Assert.True(find("player").GetComponent<Splayer>().hascat);
		Assert.Equal(1200f, camera().x);
	}

	[Fact]
	public void no_plays_the_no_scene_and_level_3_takes_the_ship(){
		Assert.Equal("textbox3", answer("nn").name);
		run("click", "wait 1.5", "wait 3.5", "wait 11");
		Assert.False(find("textbox4").activeSelf);
		Assert.Equal("textbox4", answer("").name);
		Assert.Equal(2900f, find("kapal").transform.position.x);
	}

	[Theory]
	[InlineData("nny", "ending0", "meow")]
	[InlineData("nyny", "ending1", "meow shot")]
	[InlineData("nnnn", "ending2", "meow")]
	[InlineData("ynyyy", "ending3", "meow punch")]
	[InlineData("ynyyn", "ending4", "meow")]
	public void answers_lead_to_their_ending(string answers, string ending, string sounds){
		GameObject shown = answer(answers);
		Assert.Equal(ending, shown.name);
		Assert.Equal((camera().x, camera().y), (shown.transform.position.x, shown.transform.position.y));
		Assert.True(find("restart").activeSelf);
		Assert.Equal(camera() + new Vector3(-200f, 200f, 10f), find("restart").transform.position);
		// Each sound line starts with two spaces, the word sound and a space; cutting those eight
		// characters leaves the clip name.
		Assert.Equal(sounds, string.Join(" ", log.ToString().Split('\n').Where(l => l.StartsWith("  sound ")).Select(l => l.Substring(8))));
	}

	[Fact]
	public void restart_and_r_make_the_scene_anew_and_escape_quits(){
		answer("nnnn");
		run("click restart");
		Assert.Equal(0f, camera().x);
		Assert.False(find("ending2").activeSelf);
		answer("y");
		run("key R", "wait 0.6");
		Assert.Equal((0f, true), (camera().x, find("textbox0").activeSelf));
		run("key Escape");
		Assert.True(Engine.quit);
	}
}
