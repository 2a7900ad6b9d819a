/*
 * On Awake, loads the opponent prefab chosen by ControllerScript.team2, parents it under this
 * object with a fixed local pose, and then asks this object's components to play an idle
 * animation.
 */
using UnityEngine;

public class EnemyInstantiationScript : MonoBehaviour {
	// Use this for initialization
	void Awake () {

		// The path is built by appending team2 to the prefix, so team2 of 3 loads
		// Prefabs/Opponents/Opponent_3.
		GameObject enemy =  Instantiate(Resources.Load ("Prefabs/Opponents/Opponent_"+ControllerScript.team2))as GameObject;
		enemy.name = "mixamorig:Hips";
		
		enemy.transform.parent = gameObject.transform;

		enemy.transform.localScale = new Vector3 (0.8372937f, 0.8372937f, 0.8372937f) ;
		enemy.transform.localPosition = new Vector3 (0f, 1.142179f, 0f) ;

		enemy.transform.eulerAngles = new Vector3 (0f, 0.0001f, 0f) ;
		gameObject.SendMessage("playIdleAnimation");
	}
}
