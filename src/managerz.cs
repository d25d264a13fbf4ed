using UnityEngine;

/// <summary>
/// Camera-only stage stepper; each level is 600 units to the right.
/// </summary>
public class managerz : MonoBehaviour {
	public int curlevel;
	// Use this for initialization
	void Start () {
	
	}
	public void gotonextstage(){ //update the stage to a certain position
		curlevel++;
		// z -10 keeps the camera in front of the sprites.
		Camera.main.transform.position = new Vector3(curlevel*600,0f,-10f);
	}
	public void towhere(int i){
		curlevel = i;
		Camera.main.transform.position = new Vector3(curlevel*600,0f,-10f);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
