/*
 * Drives a 2D rigidbody player. Horizontal velocity is set every physics step from the Horizontal
 * axis, and an Up-arrow press jumps when collision callbacks report ground or trigger callbacks
 * report the ORR layer. Touching the ohGround layer raises jumpPower to 55, Ground-tagged contacts
 * restore the Inspector value saved in Start, and leaving either one resets it.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public float movePower = 5.5f; 
    public float jumpPower = 15.0f; 
    private float originalJumpPower;
    private float ohGroundJumpPower = 55.0f; 
    private Rigidbody2D rigid;
    private bool isGrounded = false;
    private bool isOnORRLayer = false;

    private int ohGroundLayer;
    private int orrLayer;

    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        // Saved so the callbacks can restore the Inspector jump strength after ohGround raises it.
        originalJumpPower = jumpPower; 

        ohGroundLayer = LayerMask.NameToLayer("ohGround");
        orrLayer = LayerMask.NameToLayer("ORR");
    }

    void Update()
    {
        // A key-down is a one-frame event, so it is polled in Update rather than FixedUpdate.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (isGrounded || isOnORRLayer)
            {
                Jump();
            }
        }
    }

    void FixedUpdate()
    {
        Move();
    }

    void Move()
    {
        float move = Input.GetAxisRaw("Horizontal") * movePower;
        // The current vertical velocity is kept so that horizontal input does not overwrite
        // gravity or jumps.
        rigid.velocity = new Vector2(move, rigid.velocity.y);
    }

    void Jump()
    {
        // Clearing vertical speed first makes every jump the same height, even while falling.
        rigid.velocity = new Vector2(rigid.velocity.x, 0); 
        rigid.AddForce(Vector2.up * jumpPower, ForceMode2D.Impulse);
        isGrounded = false;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // The layer test comes first, so an ohGround object that is also tagged Ground gets the 55
        // jump.
        if (collision.gameObject.layer == ohGroundLayer)
        {
            isGrounded = true;
            jumpPower = ohGroundJumpPower; 
        }
        else if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
            jumpPower = originalJumpPower; 
        }
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.layer == ohGroundLayer)
        {
            isGrounded = true;
            jumpPower = ohGroundJumpPower; 
        }
        else if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
            jumpPower = originalJumpPower; 
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.layer == ohGroundLayer)
        {
            isGrounded = false;
            jumpPower = originalJumpPower; 
        }
        else if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = false;
            jumpPower = originalJumpPower; 
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.layer == orrLayer)
        {
            isOnORRLayer = true;
        }
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.gameObject.layer == orrLayer)
        {
            isOnORRLayer = true;
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.layer == orrLayer)
        {
            isOnORRLayer = false;
            jumpPower = originalJumpPower;
        }
    }
}
