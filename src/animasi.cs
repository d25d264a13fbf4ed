/*
 * Animates a SpriteRenderer by stepping curindex through a subrange of frames at fps, looping from
 * lastframe back to firstframe; listanim holds subranges as text and changeanim switches between
 * them by index.
 */
using UnityEngine;

public class animasi : MonoBehaviour {

	public Sprite[] frames;
	public string spritename;
	public float fps;
	public int lastframe;
	public int firstframe;
	public int curanim;
	public string[] listanim;
	public bool destroyafter;
	public bool isplaying = true;
	public int curindex;
	public float jeda;

	private float ptime;

	void Awake(){
		jeda = 1f/fps;
		// With a sprite name the frames come from Resources, replacing any assigned in the
		// inspector, before OnEnable shows the first.
		if(spritename != System.String.Empty){
			frames = Resources.LoadAll<Sprite>(spritename);
		}
	}

	// Use this for initialization
	void Start () {
		firstframe = 0;
		lastframe = frames.Length-1;
		if(listanim.Length > 0){
			// Each listanim entry is two integers split on a comma, so "4,7" loops frames 4
			// through 7.
			string[] str = listanim[curanim].Split(',');
			firstframe = int.Parse(str[0]);
			lastframe = int.Parse(str[1]);
		}
	}
	void OnEnable(){
		GetComponent<SpriteRenderer>().sprite = frames[0];
		ptime = 0f;
	}
	void OnDisable(){
	}

	public void changeanim(int i){
		curanim = i;
		string[] str = listanim[curanim].Split(',');
		firstframe = int.Parse(str[0]);
		lastframe = int.Parse(str[1]);
		curindex = firstframe;
	}

	public void stopanimasi(){
		isplaying = false;
	}
	public void playanimasi(){
		ptime = 0f;
		isplaying = true;
	}
	public void gotoframe(int i){
		if(i < frames.Length){
			curindex = i;
		}
	}
	public void nextanimasi(){
		if(curindex >= lastframe){
			curindex = firstframe;
		}
		else{
			curindex++;
		}
	}
	public void prevanim(){
		if(curindex > firstframe){
			curindex--;
		}
		else{
			curindex = lastframe;
		}
	}

	// Update is called once per frame
	void Update () {
		ptime += Time.deltaTime;
		if(isplaying){
			if(ptime >= jeda){
				// Subtracting jeda instead of zeroing keeps leftover time; at most one frame
				// advances per Update.
				ptime -= jeda;
				if(curindex >= lastframe){
					curindex = firstframe;
				}
				else{
					curindex++;
				}
			}
			// The sprite is rewritten each frame while playing, even if curindex did not change.
			GetComponent<SpriteRenderer>().sprite = frames[curindex];
		}
		jeda = 1f/fps;
		// Q toggles playback.
		if(Input.GetKeyDown(KeyCode.Q)){
			if(isplaying){
				stopanimasi();
			}
			else{
				playanimasi();
			}
		}
	}
}
