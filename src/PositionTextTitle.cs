using UnityEngine;

public class PositionTextTitle : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Centres horizontally and places the title two thirds of the way up, in screen pixels.
        transform.position = new Vector3(Screen.width / 2f, Screen.height / 3f * 2f, 0); 
	}
}
