using UnityEngine;

/// <summary>
/// Moves this renderer onto the named sorting layer once at start.
/// </summary>
public class tex3d : MonoBehaviour {

	public int layeri;
	public string layername;

	// Use this for initialization
	void Start () {
			// layeri is never read.
			renderer.sortingLayerName = layername;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
