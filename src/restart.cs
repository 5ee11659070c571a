using UnityEngine;

public class restart : MonoBehaviour {



	// Use this for initialization
	void Start () {

		// Loads the "100m" scene as soon as this object starts.
		Application.LoadLevel ("100m");


	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
