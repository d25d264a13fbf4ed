using UnityEngine;

/// <summary>
/// Any click or mouse press loads the "tes" scene.
/// </summary>
public class tapp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Update already catches clicks, so both handlers can fire.
	/// </summary>
	void OnMouseDown(){
		Application.LoadLevel("tes");
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Application.LoadLevel("tes");
		}
	}
}
