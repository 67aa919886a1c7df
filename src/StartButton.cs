/*
 * Draws two 200×50 texture buttons at six-elevenths of the screen height, centred on the left and
 * right quarter lines; Start loads level1_stage1 and Exit quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartButton : MonoBehaviour {

    public Texture boutonStart;
    public Texture boutonExit;

    void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width / 4 - 100, Screen.height / 11 * 6, 200, 50), boutonStart))
        {
            SceneManager.LoadScene("level1_stage1");
        }

        if (GUI.Button(new Rect(Screen.width - Screen.width / 4 - 100, Screen.height / 11 * 6, 200, 50), boutonExit))
        {
            Application.Quit();
        }
    }
}
