/*
 * Loads scene index 1 ten seconds after this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GOTO : MonoBehaviour {

    private void Start()
    {
        Invoke("Go", 10);
    }

    private void Go()
    {
        SceneManager.LoadSceneAsync(1);
    }
}
