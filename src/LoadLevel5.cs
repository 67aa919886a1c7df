using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads level2_stage2 when an object tagged Player enters this trigger.
/// </summary>
public class LoadLevel5 : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }

    // Detecting Collider Enter 
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("level2_stage2");
        }


    }
    // Update is called once per frame
    void Update () {

    }
}
