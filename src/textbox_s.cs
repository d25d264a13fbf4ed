using UnityEngine;
using System.Collections;

/// <summary>
/// Steps through a stage's lines on click; the last line decides what happens next.
/// </summary>
public class textbox_s : MonoBehaviour {

	public float delay;
	public GameObject btn;
	public TextMesh tex;
	public int curline;
	public int lastline;
	public manager mgr;
	public managerz mgrz;
	public Splayer ply;
	public bool nobtn;
	public bool inbetween;
	public int tonext;

	public string[] dialogs; //dialog in this stage
	private int curdialog;
	// Use this for initialization
	void Start () {
		tex = this.GetComponentInChildren<TextMesh>();
		mgr = FindObjectOfType<manager>();
		mgrz = FindObjectOfType<managerz>();
		ply = FindObjectOfType<Splayer>();
		tex.text = dialogs[curdialog];
	}
	IEnumerator d(){
		yield return new WaitForSeconds(delay);
		showbtn();
		yield break;
	}

	void showbtn(){
		btn.SetActive(true);
	}
	void nextdialog(){
		// Clicks on the last line do nothing, so the end action fires once.
		if(curdialog < dialogs.Length-1){
			curline++;
			curdialog++;
			tex.text = dialogs[curdialog];
			if(curdialog >= dialogs.Length-1){
				// nobtn goes on without answers; inbetween releases the waiting scene; otherwise
				// the yes button shows after delay.
				if(nobtn){ //kalo gk ada jawabannya , langsung ganti scene
					mgr.gotonextstage();
					this.gameObject.SetActive(false);
				}
				else if(inbetween){ //kalo para ada di scene transisi
					ply.konfirm = true;
					this.gameObject.SetActive(false);
				}
				else{
					StartCoroutine("d");
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){
			nextdialog();
		}
	}
}
