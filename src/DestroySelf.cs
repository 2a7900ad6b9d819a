using UnityEngine;

public class DestroySelf : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Destroys the object on its first frame, so nothing in it outlives one frame.
		Destroy( this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
