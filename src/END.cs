/*
 * Loads the scene at build index 2 when a PlayerTrigger-tagged collider enters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class END : MonoBehaviour {
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "PlayerTrigger")
        {
            SceneManager.LoadSceneAsync(2);
        }

    }

}
