/*
 * Moves a CharacterController each frame from the input axes. Vertical speed carries across frames
 * so gravity accumulates, and a jump starts only while grounded.
 */
using UnityEngine;

public class playerControler : MonoBehaviour
{
    public float moveSpeed;
    public float jumpForce;  
    public CharacterController controller;
    private Vector3 vectorDirection;
    public float gravityScale;

    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    void Update()
    {
        // Horizontal speed is rebuilt from input each frame; only y carries over.
        vectorDirection = new Vector3(Input.GetAxis("Horizontal") * moveSpeed, vectorDirection.y, Input.GetAxis("Vertical") * moveSpeed);

        if (controller.isGrounded == true) 
        {
            // Zeroing y on the ground stops fall speed from carrying over, so only one frame's
            // gravity is applied.
            vectorDirection.y = 0;

            if (Input.GetButtonDown("Jump"))
            {
                vectorDirection.y = jumpForce;
            }
        }
        
        vectorDirection.y +=  Physics.gravity.y * gravityScale *Time.deltaTime;
        controller.Move(vectorDirection * Time.deltaTime);
    }
}
