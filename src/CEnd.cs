/*
 * Returns to the Intro scene when Space is pressed or goStart is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CEnd : MonoBehaviour {
    void Update() {
        if (Input.GetKeyDown(KeyCode.Space)) {
            SceneManager.LoadScene("Intro");
        }
    }
    public void goStart() {
        SceneManager.LoadScene("Intro");
    }
}
