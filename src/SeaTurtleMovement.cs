using UnityEngine;

public class SeaTurtleMovement : MonoBehaviour
{
    // false = negative direction (towards -X border)
    // true = positive direction (towards X border)
    private bool direction;

    float movementSpeed = 1f;
    float xPositiveBorder = 16.17f;
    float xNegativeBorder = -16.17f;

    // Start is called before the first frame update
    void Start()
    {
        // Starts facing and moving right, unlike the other creatures, which start moving left.
        Quaternion rotation = Quaternion.Euler(0, 180, 0);
        transform.rotation = rotation;
        direction = true;
    }

    // Update is called once per frame
    void Update()
    {
        getMovementAngle();
        
        if(direction == false)
        {
            transform.position = transform.position + Vector3.left * movementSpeed * Time.deltaTime;
        }
        else
        {
            // At 1 unit per second, one crossing of the 32.34-unit span takes about 32 seconds.
            transform.position = transform.position + Vector3.right * movementSpeed * Time.deltaTime;
        }
    }

    private void getMovementAngle()
    {
        // The turn happens only after passing a border, so the turtle overshoots by up to one
        // frame's step.
        if(transform.position.x < xNegativeBorder)
        {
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
