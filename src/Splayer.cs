/*
 * Plays the scripted scene that follows the player's yes or no answer on each of five levels.
 * manager.response_yes and response_no pass curlevel to lvl_yes or lvl_no, which start one
 * coroutine that moves the player, the main camera and props with relative HOTween tweens, paced
 * by matching WaitForSeconds. Most scenes then show an entry of mydialog and poll konfirm each
 * frame until a dialog box sets it. They finish either by raising mgr.curlevel and calling
 * mgr.mulaistage for the next question, or by calling mgr.showending. hascat and haskoper carry
 * earlier answers forward and choose the branches in levels 3 and 4.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class Splayer : MonoBehaviour {

	/// <summary>
	/// Dialog objects are picked by fixed index inside the coroutines, so entries 0 to 11 must all
	/// be assigned; Awake hides every one.
	/// </summary>
	public GameObject[] mydialog;
	public animasi anm;
	/// <summary>
	/// Set by lvl2yes; lvl3yes uses it to pick animation 4 over 1, and lvl4yes uses it to pick
	/// ending 1 over the police scene.
	/// </summary>
	public bool haskoper;
	/// <summary>
	/// Set by lvl1yes; lvl3yes takes the kucing path only when it is true, otherwise that level
	/// ends in ending 0.
	/// </summary>
	public bool hascat;
	public GameObject kucing;
	public GameObject pohon;
	public GameObject koper;
	public GameObject polisi;
	public GameObject ikan;
	public GameObject kapal;

	/// <summary>
	/// Handshake with the dialog boxes: a coroutine waits while it is false and clears it once it
	/// has moved on, so the next wait blocks until the next confirmation.
	/// </summary>
	public bool konfirm;

	private manager mgr;

	void Awake(){
		foreach(GameObject g in mydialog){
			g.SetActive(false);
		}
		anm = GetComponent<animasi>();
	}
	void Start(){
		// mgr is looked up here, so the coroutines rely on Start having run before any answer
		// arrives.
		mgr = FindObjectOfType<manager>();
	}

	/// <summary>
	/// Levels outside 1 to 5 start no coroutine, so an answer then does nothing here.
	/// </summary>
	public void lvl_yes(int l){
		switch (l){
			case 1 : StartCoroutine(lvl1yes()); break;
			case 2 : StartCoroutine(lvl2yes()); break;
			case 3 : StartCoroutine(lvl3yes()); break;
			case 4 : StartCoroutine(lvl4yes()); break;
			case 5 : StartCoroutine(lvl5yes()); break;
		}
	}

	/// <summary>
	/// Relative moves: right 300, up 200, then with x scale -2 facing left back 150; the 1.9 s wait
	/// outlasts that 1.3 s tween by 0.6 s before kucing is picked up.
	/// </summary>
	IEnumerator lvl1yes(){
		HOTween.To(this.transform,2f,"position",new Vector3(300f,0f,0f),true);
		yield return new WaitForSeconds(2f);
		anm.changeanim(2);
		HOTween.To(this.transform,1.3f,"position",new Vector3(0f,200f,0f),true);
		yield return new WaitForSeconds(1.3f);
		anm.changeanim(1);
		this.transform.localScale = new Vector3(-2f,2f,1f);
		HOTween.To(this.transform,1.3f,"position",new Vector3(-150f,0f,0f),true);
		yield return new WaitForSeconds(1.9f);
		// Parenting kucing at the local origin makes it ride along with the player's next moves;
		// it is unparented after the drop so its own tweens are not offset by the player.
		kucing.transform.parent = this.transform;
		kucing.transform.localPosition = new Vector3(0f,0f,0f);
		this.transform.localScale = new Vector3(2f,2f,1f);
		yield return new WaitForSeconds(0.5f);
		// The camera moves 600 while the player moves 500 over the same 2.3 s, so the player ends
		// 100 further left in view.
		HOTween.To(Camera.main.transform,2.3f,"position",new Vector3(600f,0f,0f),true);
		HOTween.To(this.transform,2.3f,"position",new Vector3(500f,0f,0f),true);
		yield return new WaitForSeconds(2.3f);
		HOTween.To(this.transform,0.6f,"position",new Vector3(0f,-200f,0f),true);
		yield return new WaitForSeconds(0.6f);
		kucing.transform.parent = null;
		mydialog[0].SetActive(true);
		while(!konfirm){
			yield return null;
		}
		// Two linear legs, the second delayed 0.5 s so it starts as the first ends: kucing rises
		// by (-50,100) then falls by (-180,-200), a net move of (-230,-100).
		HOTween.To(kucing.transform,0.5f,"position",new Vector3(-50f,100f,0f),true,EaseType.Linear,0);
		HOTween.To(kucing.transform,0.5f,"position",new Vector3(-180f,-200f,0f),true,EaseType.Linear,0.5f);
		yield return new WaitForSeconds(0.6f);
		hascat = true;
		mgr.curlevel++;
		mgr.mulaistage();
		konfirm = false;
		yield break;
	}

	IEnumerator lvl2yes(){
		polisi.SetActive(false); //yg beneran disable polisinya
		HOTween.To(this.transform,2f,"position",new Vector3(200f,0f,0f),true);
		yield return new WaitForSeconds(2f);
		// Hiding koper and setting haskoper here later selects animation 4 in lvl3yes and ending 1
		// in lvl4yes.
		koper.SetActive(false);
		haskoper = true;
		anm.changeanim(4);
		yield return new WaitForSeconds(0.5f);
		mydialog[3].SetActive(true);
		while(!konfirm){
			yield return null;
		}
		HOTween.To(this.transform,2f,"position",new Vector3(500f,0f,0f),true);
		HOTween.To(Camera.main.transform,2f,"position",new Vector3(600f,0f,0f),true);
		yield return new WaitForSeconds(2f);
		mgr.curlevel++;
		mgr.mulaistage();
		konfirm = false;
		yield break;
	}
	IEnumerator lvl3yes(){
		if(hascat){
			// kucing is placed 400 left of and 142 below the camera centre on z 0 and mirrored, so
			// its 260 run enters from the left while ikan moves 400 ahead over the same second.
			Vector3 p = Camera.main.transform.position;
			p.x -= 400f;
			p.y -= 142f;
			p.z = 0f;
			kucing.transform.position = p;
			kucing.transform.localScale = new Vector3(-2f,2f,1f);
			HOTween.To(kucing.transform,1f,"position",new Vector3(260f,0f,0f),true);
			mgr.playsfx("meow");
			HOTween.To(ikan.transform,1f,"position",new Vector3(400f,0f,0f),true);
			yield return new WaitForSeconds(1f);
			ikan.SetActive(false);
			mydialog[6].SetActive(true);
			while(!konfirm){
				yield return null;
			}
			HOTween.To(this.transform,1f,"position",new Vector3(300f,-80f,0f),true);
			yield return new WaitForSeconds(1f);
			anm.changeanim(5); //semua jatoh
			HOTween.To(this.transform,2f,"position",new Vector3(830f,0f,0f),true);
			HOTween.To(Camera.main.transform,2f,"position",new Vector3(1200f,0f,0f),true);
			yield return new WaitForSeconds(2f);
			if(haskoper){
				anm.changeanim(4);
			}
			else{
				anm.changeanim(1);
			}
			// Both move a further 500 and the player rises 80, undoing its earlier 80 drop; over
			// this branch the camera moves 1700 in all.
			HOTween.To(Camera.main.transform,1f,"position",new Vector3(500f,0f,0f),true);
			HOTween.To(this.transform,1f,"position",new Vector3(500f,80f,0f),true);
			yield return new WaitForSeconds(1f);
			mgr.curlevel++;
			mgr.mulaistage();
			konfirm = false;			
			yield break;
		}
		else{
			HOTween.To(this.transform,1f,"position",new Vector3(300f,-80f,0f),true); //walaupun ndk bisa lompat, gw yakin bakal matek
			yield return new WaitForSeconds(1f);
			anm.changeanim(5);
			// Without the cat the player only moves 400 and the camera 600; ikan is mirrored and
			// moves 500 before dialog 5, and the level ends in ending 0 instead of advancing.
			HOTween.To(this.transform,2f,"position",new Vector3(400f,0f,0f),true);
			HOTween.To(Camera.main.transform,2f,"position",new Vector3(600f,0f,0f),true);
			yield return new WaitForSeconds(2f);
			ikan.transform.localScale = new Vector3(-2f,2f,1f);
			HOTween.To(ikan.transform,1f,"position",new Vector3(500f,0f,0f),true);
			yield return new WaitForSeconds(1f);
			mydialog[5].SetActive(true);
			while(!konfirm){
				yield return null;
			}
			mgr.showending(0);
		}
		yield break;
	}

	IEnumerator lvl4yes(){
		HOTween.To(this.transform,2f,"position",new Vector3(600f,0f,0f),true);
		HOTween.To(Camera.main.transform,2f,"position",new Vector3(600f,0f,0f),true);
		yield return new WaitForSeconds(2f);
		// With haskoper the level ends after dialog 7 with the shot sound and, 0.5 s later, ending
		// 1.
		if(haskoper){
			mydialog[7].SetActive(true);
			while(!konfirm){
				yield return null;
			}
			mgr.playsfx("shot");
			yield return new WaitForSeconds(0.5f);
			mgr.showending(1);
		}
		else{
			mydialog[8].SetActive(true);
			// konfirm is cleared before each of the two waits in this branch; without the second
			// clear, confirming dialog 8 would let the wait on dialog 11 pass at once.
			konfirm = false;
					while(!konfirm){
						yield return null;
					}
					Vector3 p = Camera.main.transform.position;
					p.x -= 400f;
					p.y -= 66f;
					p.z = 0f;
					// polisi is placed 400 left of and 66 below the camera centre on z 0,
					// mirrored, then walks 300 in.
					polisi.transform.position = p;
					polisi.transform.localScale = new Vector3(-2f,2f,1f);
					HOTween.To(polisi.transform,1f,"position",new Vector3(300f,0f,0f),true);
					yield return new WaitForSeconds(1f);
					mydialog[11].SetActive(true);
					konfirm = false;
					while(!konfirm){
						yield return null;
					}
					HOTween.To(this.transform,2f,"position",new Vector3(630f,0f,0f),true);
					HOTween.To(Camera.main.transform,2f,"position",new Vector3(600f,0f,0f),true);
					yield return new WaitForSeconds(2f);
					mgr.curlevel++;
					mgr.mulaistage();
					konfirm = false;
					yield break;
		}
	}

	IEnumerator lvl5yes(){
		HOTween.To(this.transform,2f,"position",new Vector3(500f,0f,0f),true);
		yield return new WaitForSeconds(2f);
		mydialog[9].SetActive(true);
		while(!konfirm){
			yield return null;
		}
		mgr.showending(3);
		mgr.playsfx("punch");
	}

	public void lvl_no(int l){
		switch (l){
			case 1 : StartCoroutine(lvl1no()); break;
			case 2 : StartCoroutine(lvl2no()); break;
			case 3 : StartCoroutine(lvl3no()); break;
			case 4 : StartCoroutine(lvl4no()); break;
			case 5 : StartCoroutine(lvl5no()); break;
		}
	}

	IEnumerator lvl1no(){
		// Unlike lvl1yes, the dialog comes first and the walk starts only after confirmation.
		mydialog[1].SetActive(true);
		while(!konfirm){
			yield return null;
		}
		HOTween.To(this.transform,2f,"position",new Vector3(300f,0f,0f),true);
		yield return new WaitForSeconds(2f);
		anm.changeanim(3);
		yield return new WaitForSeconds(2f);
		mgr.playsfx("meow");
		HOTween.To(kucing.transform,0.5f,"position",new Vector3(-50f,100f,0f),true,EaseType.Linear,0);
		HOTween.To(kucing.transform,0.5f,"position",new Vector3(-180f,-200f,0f),true,EaseType.Linear,0.5f);
		yield return new WaitForSeconds(0.5f);
		// pohon tilts 45 degrees during the first 0.7 s and slides 150 left during the next 0.7 s
		// because its move is delayed; the coroutine resumes after only the first 0.7 s.
		HOTween.To(pohon.transform,0.7f,"position",new Vector3(-150f,0f,0f),true,EaseType.Linear,0.7f);
		HOTween.To(pohon.transform,0.7f,"eulerAngles",new Vector3(0f,0f,45f),true,EaseType.Linear,0);
		yield return new WaitForSeconds(0.7f);
		anm.changeanim(1);
		mydialog[2].SetActive(true);
		// Cleared between dialogs 1 and 2 so the second wait does not pass on the first
		// confirmation.
		konfirm = false;
		while(!konfirm){
			yield return null;
		}
		HOTween.To(Camera.main.transform,2.3f,"position",new Vector3(600f,0f,0f),true);
		HOTween.To(this.transform,2.3f,"position",new Vector3(300f,0f,0f),true);
		yield return new WaitForSeconds(2.3f);
		mgr.curlevel++;
		mgr.mulaistage();
		konfirm = false;
		yield break;
	}
	IEnumerator lvl2no(){
		anm.changeanim(6);
		yield return new WaitForSeconds(0.5f);
		HOTween.To(polisi.transform,1.3f,"position",new Vector3(-300f,0f,0f),true);
		yield return new WaitForSeconds(1.3f);
		mydialog[4].SetActive(true);
		while(!konfirm){
			yield return null;
		}
		// Camera and player both move 600, so the player keeps its place in view.
		anm.changeanim(0);
		HOTween.To(Camera.main.transform,2.3f,"position",new Vector3(600f,0f,0f),true);
		HOTween.To(this.transform,2.3f,"position",new Vector3(600f,0f,0f),true);		
		yield return new WaitForSeconds(2.3f);
		mgr.curlevel++;
		mgr.mulaistage();
		konfirm = false;
		yield break;
	}
	
	IEnumerator lvl3no(){
		mgr.textbox[3].SetActive(false);
		// All tweens are queued at once and ordered only by their delays: 0 to 2.3 s the player
		// moves (220,60) and shrinks to absolute scale 1; 2.3 to 7.3 s camera 1700, player 1400
		// and kapal 1000; 7.5 to 9.8 s player moves (100,-100) back to scale 2.
		HOTween.To(this.transform,2.3f,"position",new Vector3(220f,60f,0),true,EaseType.Linear,0);
		HOTween.To(this.transform,2.3f,"localScale",new Vector3(1f,1f,1f),false,EaseType.Linear,0);
		HOTween.To(Camera.main.transform,5f,"position",new Vector3(1700f,0f,0f),true,EaseType.Linear,2.3f);
		HOTween.To(this.transform,5f,"position",new Vector3(1400f,0f,0f),true,EaseType.Linear,2.3f);
		HOTween.To(kapal.transform,5f,"position",new Vector3(1000f,0f,0f),true,EaseType.Linear,2.3f);
		HOTween.To(this.transform,2.3f,"position",new Vector3(100f,-100f,0f),true,EaseType.Linear,7.5f);
		HOTween.To(this.transform,2.3f,"localScale",new Vector3(2f,2f,1f),false,EaseType.Linear,7.5f);
		// The coroutine ends at once; lvl3_z runs 12 s later, after the last tween has finished at
		// 9.8 s.
		Invoke("lvl3_z",12f);
		yield return null;
	}

	void lvl3_z(){
		// Sets curlevel to 4 directly, and mulaistage then shows textbox 4 after its own 0.4 s
		// delay.
		mgr.curlevel = 4;
		mgr.mulaistage();
	}

	IEnumerator lvl4no(){
		HOTween.To(Camera.main.transform,2.3f,"position",new Vector3(-600f,0f,0f),true);
		// The camera moves 600 left while the player goes to the absolute point (3131,-18), since
		// isRelative is false.
		HOTween.To(this.transform,2.3f,"position",new Vector3(3131f,-18f,0f),false);
		yield return new WaitForSeconds(2.3f);
		anm.changeanim(7); //animasi jatoh
		yield return new WaitForSeconds(1f);
		HOTween.To(this.transform,1f,"position",new Vector3(0f,770f,0f),true);
		yield return new WaitForSeconds(1f);
		mgr.showending(2);
	}
	
	IEnumerator lvl5no(){
		mydialog[10].SetActive(true);
		while(!konfirm){
			yield return null;
		}
		// After dialog 10 the player walks 400 left before ending 4.
		HOTween.To(this.transform,2.3f,"position",new Vector3(-400f,0f,0f),true);
		yield return new WaitForSeconds(2.3f);
		mgr.showending(4);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
