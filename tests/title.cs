/*
 * Checks the title scene: the play button shows only after the title lines have run and loads tes
 * when clicked, and with nobtn set, a click instead moves the camera to stage tonext and hides the
 * lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class title {

	public title(){
		play.scenes();
		Engine.load("title");
	}

	[Fact]
	public void the_play_button_shows_after_the_lines_and_leads_to_tes(){
		GameObject button = Engine.objects.First(g => g.name == "play");
		play.command("click");
		play.command("wait 0.8");
		Assert.False(button.activeSelf);
		play.command("wait 0.4");
		Assert.True(button.activeSelf);
		play.command("click");
		Assert.Equal("tes", Application.loadedLevelName);
	}

	[Fact]
	public void nobtn_moves_the_camera_to_stage_tonext_and_hides_the_lines(){
		textbox_z lines = Object.FindObjectOfType<textbox_z>();
		lines.nobtn = true;
		lines.tonext = 2;
		play.command("click");
		Assert.Equal((1200f, -10f), (Camera.main.transform.position.x, Camera.main.transform.position.z));
		Assert.False(lines.gameObject.activeSelf);
	}
}
