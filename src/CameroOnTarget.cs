using UnityEngine;

public class CameroOnTarget : MonoBehaviour {

    public GameObject player; //Public variable to store a reference to the player game object


    private Vector3 offset;         //Private variable to store the offset distance between the player and camera

    // Use this for initialization
    void Start()
    {
        // Offset is taken once from the scene layout, so the camera keeps that same distance and
        // never rotates with the player.
        offset = transform.position - player.transform.position;
    }

    // LateUpdate is called after Update each frame
    void LateUpdate()
    {
        // Set the position of the camera's transform to be the same as the player's, but offset by the calculated offset distance.
        transform.position = player.transform.position + offset;
    }
}
