/*
 * Moves this object back and forth along x at 2 units per second between -16.17 and 16.17,
 * starting leftward. Speed is scaled by deltaTime, so it stops while timeScale is 0.
 */
using UnityEngine;

public class DugongMovement : MonoBehaviour
{
    private float movementSpeed = 2f;
    private float xPositiveBorder = 16.17f;
    private float xNegativeBorder = -16.17f;
    private bool direction;
    
    // Start is called before the first frame update
    void Start()
    {
        this.direction = false;
    }

    void Update()
    {
        // The border check comes before the step, so the object can overshoot by one frame's step
        // before reversing. The Y rotation only mirrors its facing, since movement uses
        // world-space vectors; one crossing lasts about 16.2 seconds.
        this.getMovementAngle();

        //if direction is left
        if (this.direction == false){
            transform.position += Vector3.left * movementSpeed * Time.deltaTime;
        }
        //if direction is right
        else{
            transform.position += Vector3.right * movementSpeed * Time.deltaTime;
        }

        
    }

    private void getMovementAngle(){
        if (this.transform.position.x < this.xNegativeBorder){
            Quaternion newRot = Quaternion.Euler(0f, 180f, 0f);
            this.transform.rotation = newRot;
            this.direction = true;
        }
        else if (this.transform.position.x > this.xPositiveBorder){
            Quaternion newRot = Quaternion.Euler(0f, 0f, 0f);
            this.transform.rotation = newRot;
            this.direction = false;
        }
    }
}
