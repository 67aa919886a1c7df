using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the Menu scene when an object tagged Player enters this trigger.
/// </summary>
public class LoadMenuScene : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }

    // Detecting Collider Enter 
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("Menu");
        }
        

    }
    // Update is called once per frame
    void Update () {

    }
}
