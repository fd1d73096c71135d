/*
 * Keeps an enemy hidden from the start, then shows it the first time a PlayerTrigger-tagged
 * collider enters.
 */
using UnityEngine;

public class Enemy1 : MonoBehaviour {

    [SerializeField]
    private GameObject enemy;
    private bool canSpawn = true;
    // Start is called before the first frame update
    void Start()
    {
        enemy.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(canSpawn && collision.tag == "PlayerTrigger")
        {
            enemy.SetActive(true);
            // Cleared so later entries never reactivate the enemy.
            canSpawn = false;
        }

    }

}
