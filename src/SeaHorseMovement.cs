using UnityEngine;

public class SeaHorseMovement : MonoBehaviour
{
    // false = negative direction (towards -X border)
    // true = positive direction (towards X border)
    private bool direction;

    private float movementSpeed = 1.5f;
    private float xPositiveBorder = 16.17f;
    private float xNegativeBorder = -16.17f;
    
    // Start is called before the first frame update
    void Start()
    {
        direction = false;
    }

    // Update is called once per frame
    void Update()
    {
        getMovementAngle();
        
        if(direction == false)
        {
            // Advances by movementSpeed units per second; at 1.5 it takes about 21.6 seconds to
            // cross the 32.34-unit span.
            transform.position = transform.position + Vector3.left * movementSpeed * Time.deltaTime;
        }
        else
        {
            transform.position = transform.position + Vector3.right * movementSpeed * Time.deltaTime;
        }
    }

    private void getMovementAngle()
    {
        // The turn happens only after passing a border, so the creature overshoots by up to one
        // frame's step.
        if(transform.position.x < xNegativeBorder)
        {
            // A 180-degree turn about Y mirrors the sprite to face right.
            Quaternion rotation = Quaternion.Euler(0, 180, 0);
            transform.rotation = rotation;
            direction = true;
        }
        else if(transform.position.x > xPositiveBorder)
        {
            Quaternion rotation = Quaternion.Euler(0, 0, 0);
            transform.rotation = rotation;
            direction = false;
        }
    }
}
