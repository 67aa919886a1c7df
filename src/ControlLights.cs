/*
 * Finds every object tagged SpotLights and hides them all, then lets keys 1 to 4 light the first
 * four while the key is held. Only one light is on at a time: isEnable blocks any new press, and
 * litByKey records which key lit the light, so only releasing that same key turns it off.
 */
using UnityEngine;

public class ControlLights : MonoBehaviour
{
    public GameObject[] spotLights;
    bool isEnable;
    int litByKey;
    public int nbLights;

    // Use this for initialization
    void Start()
    {
        spotLights = GameObject.FindGameObjectsWithTag("SpotLights");
        nbLights = spotLights.Length;
        for (int i = 0; i < nbLights; ++i)
        {
            spotLights[i].SetActive(false);
        }

        isEnable = false;
        // -1 means no key is holding a light.
        litByKey = -1;
    }

    // Update is called once per frame
    void Update()
    {
        // The nbLights checks keep a key from indexing past the array; with 2 lights, keys 3 and 4
        // do nothing.
        if (Input.GetKeyDown(KeyCode.Alpha1) && !isEnable && nbLights > 0)
        {
            spotLights[0].SetActive(true);
            isEnable = true;
            litByKey = 1;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha2) && !isEnable && nbLights > 1)
        {
            spotLights[1].SetActive(true);
            isEnable = true;
            litByKey = 2;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha3) && !isEnable && nbLights > 2)
        {
            spotLights[2].SetActive(true);
            isEnable = true;
            litByKey = 3;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha4) && !isEnable && nbLights > 3)
        {
            spotLights[3].SetActive(true);
            isEnable = true;
            litByKey = 4;
        }

        // A release of another key is ignored: hold 1, press 2, release 2, and light 0 stays on.
        if (Input.GetKeyUp(KeyCode.Alpha1) && litByKey == 1)
        {
            litByKey = -1;
            isEnable = false;
            spotLights[0].SetActive(false);
        }
        else if (Input.GetKeyUp(KeyCode.Alpha2) && litByKey == 2)
        {
            litByKey = -1;
            isEnable = false;
            spotLights[1].SetActive(false);
        }
        else if (Input.GetKeyUp(KeyCode.Alpha3) && litByKey == 3)
        {
            litByKey = -1;
            isEnable = false;
            spotLights[2].SetActive(false);

        }
        else if (Input.GetKeyUp(KeyCode.Alpha4) && litByKey == 4)
        {
            litByKey = -1;
            isEnable = false;
            spotLights[3].SetActive(false);
        }
    }
}
