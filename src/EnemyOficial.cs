/*
 * Reloads scene index 0 one tenth of a second after a PlayerTrigger-tagged collider enters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyOficial : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if(collision.tag == "PlayerTrigger")
        {
            // Invoke finds Restart by its name as a string, so renaming Restart breaks this call.
            Invoke("Restart",0.1f);
        }

    }

    private void Restart()
    {
        SceneManager.LoadSceneAsync(0);
    }
}
