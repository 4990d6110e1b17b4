/*
 * Handles player movement: moving, sprinting, jumping and crouching. Motion is written straight to
 * the transform, while jumps go through the rigidbody's velocity.
 */
using UnityEngine;

public class player_move : MonoBehaviour
{
    public float speed = 5f;
    public float jumpForce = 5f;
    public float sprintMultiplier = 1.5f;
    public float crouchHeight = 0.5f;
    public LayerMask groundLayer;
    private Rigidbody rb;
    private float originalHeight;
    private CapsuleCollider col;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        col = GetComponent<CapsuleCollider>();
        // The starting Y scale is what the player returns to when the crouch key is released.
        originalHeight = transform.localScale.y; 
    }

    void Update()
    {
       
        float moveX = Input.GetAxis("Horizontal");
        float moveZ = Input.GetAxis("Vertical");
        // The direction is relative to the player's facing, and diagonal input is not normalized.
        Vector3 moveDirection = transform.right * moveX + transform.forward * moveZ;

    
        float currentSpeed = speed;
        if (Input.GetKey(KeyCode.LeftShift))  
        {
            // With the defaults, sprinting moves at 5 * 1.5 = 7.5 units per second.
            currentSpeed *= sprintMultiplier;
        }
        transform.position += moveDirection * currentSpeed * Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Space) && IsGrounded()) 
        {
            // Only vertical velocity is replaced, so horizontal physics momentum carries through
            // the jump.
            rb.linearVelocity = new Vector3(rb.linearVelocity.x, jumpForce, rb.linearVelocity.z);
        }

        if (Input.GetKey(KeyCode.LeftControl))  
        {
            // Crouching also forces the X and Z scale to 1.
            transform.localScale = new Vector3(1, crouchHeight, 1);
        }
        else
        {
            transform.localScale = new Vector3(1, originalHeight, 1); 
        }
    }
    bool IsGrounded()
    {
        float rayLength = 0.2f; 
        // The ray runs from the center for half the collider's height plus 0.2 and hits only
        // groundLayer. Since the bounds follow scale, the ray gets shorter while crouching.
        return Physics.Raycast(transform.position, Vector3.down, col.bounds.extents.y + rayLength, groundLayer);
    }

}
