/*
 * Each physics step reads raw horizontal and vertical input and, while any is held, moves the
 * Rigidbody2D along the normalized direction and passes that direction to the Animator. Speed
 * scales with the items PlayerDatabase reports as equipped.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour
{
    public float velocity = 20f;
    private Rigidbody2D myRigidbody;
    private Vector3 change;
    private Animator animator;
    private bool isCheapFlipperActive;
    private bool isPremiumFlipperActive;
    
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        myRigidbody = GetComponent<Rigidbody2D>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        change = Vector3.zero;
        change.x = Input.GetAxisRaw("Horizontal");
        change.y = Input.GetAxisRaw("Vertical");
        // With no input nothing runs, so the Animator keeps its last moveX and moveY values.
        if(change != Vector3.zero)
        {
            moveCharacter();
            animationPlay();
        }
    }

    private void animationPlay()
    {
        animator.SetFloat("moveX", change.x);
        animator.SetFloat("moveY", change.y);
    }

    private void moveCharacter()
    {
        isCheapFlipperActive = false;
        isPremiumFlipperActive = false;
        // Checks equipped slots 0 to 2; item 4 in any slot outranks item 3.
        for(int i = 0; i < 3; i++)
        {
            if(PlayerDatabase.getEquipped(i) == 4)
            {
                isPremiumFlipperActive = true;
            }
            else if(PlayerDatabase.getEquipped(i) == 3)
            {
                isCheapFlipperActive = true;
            }
        }

        // Normalizing keeps diagonal speed equal to straight speed; with velocity 20, item 4 gives
        // 30 units per second and item 3 gives 24.
        if(isPremiumFlipperActive == true)
        {
            myRigidbody.MovePosition(transform.position + change.normalized * (velocity*1.5f) * Time.deltaTime);
        }
        else if(isCheapFlipperActive == true)
        {
            myRigidbody.MovePosition(transform.position + change.normalized * (velocity*1.2f) * Time.deltaTime);
        }
        else
        {
            myRigidbody.MovePosition(transform.position + change.normalized * velocity * Time.deltaTime);
        }
    }
}
