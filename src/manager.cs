/*
 * Holds the level state that Splayer's scenes drive. Start loads the dialog file into dialog,
 * split on '|', and after 0.5 s mulaistage shows textbox[curlevel]. Answer buttons call
 * response_yes or response_no, which pass curlevel to Splayer and hide that textbox. Splayer's
 * scenes then raise curlevel and call mulaistage again, or call showending. Escape quits and R
 * reloads the loaded level.
 */
using UnityEngine;
using System.Collections;

using Holoville.HOTween;
using Holoville.HOTween.Core;
using System.IO;
using System.Collections.Generic;

public class manager : MonoBehaviour {

	public GameObject player;
	public GameObject cam;
	public GameObject restbtn;
	public GameObject pohon;
	public GameObject kucing;
	public GameObject koper;
	public GameObject polisi;
	public GameObject ikan;
	public GameObject mafia;
	public string fileName;
	public string[] dialog;
	public GameObject[] endingscene;
	public GameObject[] textbox;
	public AudioClip[] sfxs;
	public float[] posisilevel;
	public int curlevel;

	public float tmscale;


	void Awake(){
		foreach(GameObject b in textbox){
			b.SetActive(false);
		}
	}
	// Use this for initialization
	void Start () {
		// tmscale scales game time, so every WaitForSeconds here and in Splayer stretches or
		// shrinks with it.
		Time.timeScale = tmscale;
		StartCoroutine(delaymulai(0.5f));
		//use filestream to read the dialog file
		StreamReader fss = new StreamReader(Application.dataPath+"/"+fileName);
		string dialogstr = fss.ReadToEnd();
		fss.Close();
		dialog = dialogstr.Split('|');
	}

	public void gotonextstage(){ //update the stage to a certain position
		curlevel++;
		// posisilevel needs an entry for the new curlevel; camera and player move by it relative
		// to where they are.
		float nextpos = posisilevel[curlevel];
		HOTween.To(cam.transform,2f,"position",new Vector3(nextpos,0f,-10f),true);
		HOTween.To(player.transform,2f,"position",new Vector3(nextpos,0f,0f),true);
		StartCoroutine(delaymulai(2.5f));
	}
	IEnumerator delaymulai(float f){//delay the stage to actually start
		yield return new WaitForSeconds(f);
		mulaistage();
	}
	public void mulaistage(){
		// Level 4's textbox appears after 0.4 s instead of at once.
		if(curlevel == 4){
			Invoke("tes4",0.4f);
		}
		else{
			textbox[curlevel].SetActive(true);
		}
	}
	void tes4(){
		textbox[4].SetActive(true);
	}

	public void response_yes(){
		player.GetComponent<Splayer>().lvl_yes(curlevel);
		// Textbox 0 is left as it is here.
		if(curlevel > 0){
			textbox[curlevel].SetActive(false);
		}
	}
	void _pindahstage(){
		gotonextstage();
	}

	public void response_no(){
		player.GetComponent<Splayer>().lvl_no(curlevel);
		if(curlevel > 0){
			textbox[curlevel].SetActive(false); 
		}
	}

	public void showending(int i){//show an ending scene
		GameObject g = endingscene[i];
		g.SetActive(true);
		Vector3 p = Camera.main.transform.position;
		p.z = 0f;
		g.transform.position = p;
		// Parenting restbtn to the camera keeps it at that offset on screen wherever the ending is
		// shown.
		restbtn.transform.parent = Camera.main.transform;
		restbtn.transform.localPosition = new Vector3(-200f, 200f, 10f);
		restbtn.SetActive(true);
	}

	public void playsfx(string s){
		switch(s){
			// sfxs needs four clips; any other name plays nothing.
			case "shot" : audio.PlayOneShot(sfxs[0]); break;
			case "meow" : audio.PlayOneShot(sfxs[1]); break;
			case "wave" : audio.PlayOneShot(sfxs[2]); break;
			case "punch" : audio.PlayOneShot(sfxs[3]); break;
		}
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		if(Input.GetKeyDown(KeyCode.R)){
			Application.LoadLevel(Application.loadedLevelName); 
		}
	}
}
