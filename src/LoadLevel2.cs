using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads level2_stage1 when an object tagged Player enters this trigger.
/// </summary>
public class LoadLevel2 : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }

    // Detecting Collider Enter 
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("level2_stage1");
        }
    }
}
