/*
 * Moves the object up and down between two heights without stopping. It can also turn on a
 * blocking object whenever it sits lower than the top by more than sensorOffset.
 */
using UnityEngine;

public class ElevatorScrip : MonoBehaviour
{

    [Tooltip("Use this variable to set the boundaries of the elevator [X = Max value] [Y = Min value]")]
    [SerializeField] Vector2 bounds;
    [SerializeField] float speed;

    [Space]
    [SerializeField] bool useDinamicBlock;
    [SerializeField] GameObject blockGo;
    [SerializeField] float sensorOffset;

    /// <summary>
    /// true means moving down. Because it starts true, the first frame moves down unless the object
    /// is already at or below bounds.y.
    /// </summary>
    bool state = true;

    private void Update() {

        // Direction flips only at a bound: at or above bounds.x it moves down, and at or below
        // bounds.y it moves up. Between them it keeps its direction, so bounds.x must be greater
        // than bounds.y.
        if (transform.position.y >= bounds.x) state = true;
        else if(transform.position.y <= bounds.y) state = false;

        if (state) Down();
        else Up();

        if(useDinamicBlock){
            BlockHandler();
        }
         
    }

    void Up(){

        transform.position = new Vector2(transform.position.x, transform.position.y + speed * Time.deltaTime);

    }

    void Down(){

        transform.position = new Vector2(transform.position.x, transform.position.y - speed * Time.deltaTime);

    }

    void BlockHandler(){

        // Example: with bounds.x 10 and sensorOffset 1, the block is active at y 9 or lower and
        // inactive above it.
        if(transform.position.y <= bounds.x - sensorOffset){

            blockGo.SetActive(true);

        }else{

            blockGo.SetActive(false);

        }


    }

}
