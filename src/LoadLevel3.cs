using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads level3_stage1 when an object tagged Player enters this trigger.
/// </summary>
public class LoadLevel3 : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }

    // Detecting Collider Enter 
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("level3_stage1");
        }


    }
    // Update is called once per frame
    void Update () {

    }
}
