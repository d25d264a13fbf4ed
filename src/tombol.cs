using UnityEngine;
using System.Collections;

/// <summary>
/// Yes button that counts as no if not clicked within 3s; a rest button restarts the scene instead.
/// </summary>
public class tombol : MonoBehaviour {

	public manager mgr;
	public managerz mgrz;
	public int yesframe;
	public int noframe;
	public bool rest;
	// Use this for initialization
	void Start () {
		mgr = FindObjectOfType<manager>();
		mgrz = FindObjectOfType<managerz>();
		if(!rest){  //kalo ini bertipe tombol restart, dio gk punya jadwal hilang
			StartCoroutine("ilang");
		}
	}
	/// <summary>
	/// Timing out calls response_no, so a missed prompt plays the no branch.
	/// </summary>
	IEnumerator ilang(){ //dihilangkan dalam waktu tertentu
		yield return new WaitForSeconds(3f);
		mgr.response_no();
		this.gameObject.SetActive(false);
		yield break;
	}
	void OnMouseDown(){
		if(rest){
			Application.LoadLevel(Application.loadedLevelName); 
		}
		else{
			// Hiding the button stops ilang, since coroutines end on deactivation.
			mgr.response_yes();
			this.gameObject.SetActive(false);
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
