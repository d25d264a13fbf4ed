using UnityEngine;
using System.Collections;

/// <summary>
/// Same flow as textbox_s but driven by managerz.
/// </summary>
public class textbox_z : MonoBehaviour {

	
	public float delay;
	public GameObject btn;
	public TextMesh tex;
	public managerz mgr;
	public bool nobtn;
	public string[] dialogs; //dialog in this stage
	public int tonext;
	private int curdialog;
	// Use this for initialization
	void Start () {
		tex = this.GetComponentInChildren<TextMesh>();
		mgr = FindObjectOfType<managerz>();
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
		if(curdialog < dialogs.Length-1){
			curdialog++;
			tex.text = dialogs[curdialog];
			if(curdialog >= dialogs.Length-1){
				// towhere overrides the increment from gotonextstage, so tonext is where it lands.
				if(nobtn){  //kalo nobtn, dia langsung gotonext semuanya
					mgr.gotonextstage();
					mgr.towhere(tonext);
					this.gameObject.SetActive(false);
				}
				else{
					// The yes button appears only after delay.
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
