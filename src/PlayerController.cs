/*
 * Moves the player forward with physics, handles jumping and punching from mouse or touch input,
 * and freezes movement while touching anything tagged homeless. StartGame and StopGame switch
 * this, the head bobber and both hand controllers together, and nothing here runs while
 * gameRunning is false. Update reads input and ground state each frame, while FixedUpdate applies
 * forward force, the speed cap and head bob; the jumping flag set by a jump is cleared only when
 * the ground check finds ground again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public Transform jumpPoint;
    public bool gameRunning;
    public HeadBobber headBobber;
    public FistController fistController;
    public FistController phoneHandController;
    public LayerMask layerMask;
    public bool grounded;
    bool jumping;
    public bool captured;
    //player Movement Values
    public float accelleration = 10;
    public float maxSpeed = 10;
    public float jumpMaxSpeed = 20;
    public float jumpForce = 500;
    public float jumpForwardForce = 200;
    public float jumpSwipeDistance = 1;
    public float groundCheckHeight = 1;
    public float punchThreshold = 10;
    //Jump Controls
    float startTouchPosition;
    float endTouchPosition;



    public void Start()
    {
        jumping= false;
    }


    public void StartGame()
    {
        gameRunning = true;
        captured = false;
        headBobber.StartGame();
        fistController.StartGame();
        phoneHandController.StartGame();
    }

    public void StopGame()
    {
        gameRunning=false;
        headBobber.StopGame();
        fistController.StopGame();
        phoneHandController.StopGame();
    }
    private void FixedUpdate()
    {
        if(gameRunning)
        {
            ApplyMovement();
            ApplyHeadBob();
        }
    }
    private void ApplyHeadBob()
    {
        if(headBobber!=null)
        {
            headBobber.ApplyHeadBob();
        }
    }

    private void ApplyMovement()
    {
        if (captured)
        {
            return;
        }
        float speed = maxSpeed;
        // While airborne no forward force is added and the cap rises to jumpMaxSpeed, so a jump
        // keeps its launch speed up to that limit.
        if(jumping)
        {
            speed = jumpMaxSpeed;
        }
        Rigidbody body = GetComponent<Rigidbody>();
        if(!jumping)
        {
            body.AddForce(transform.forward * accelleration);
        }
        if(body.velocity.magnitude> speed)
        {
            // ClampMagnitude keeps the direction and only shortens the vector: a velocity of
            // length 25 with maxSpeed 10 becomes length 10.
            body.velocity = Vector3.ClampMagnitude(body.velocity, speed);
        }
    }

    private void Update()
    {
        if(gameRunning)
        {
            CheckIfGrounded();

            if (!Application.isMobilePlatform)
            {
                //Jump Code 
                if (Input.GetMouseButtonDown(0))
                {
                    if (grounded)
                    {
                        ApplyJumpForce();
                    }
                }
                if (Input.GetMouseButtonDown(1))
                {
                    // The phone hand only punches together with the fist, and a second click is
                    // ignored until the fist's punch ends.
                    if (!fistController.currentlyPunching)
                    {
                        fistController.Punch();
                        phoneHandController.Punch();
                    }
                }
            }
            else
            {
                //Jump Code 
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                

                   
                        if (touch.phase == TouchPhase.Began)
                        {
                            startTouchPosition = touch.position.y;
                        }
                        else if (touch.phase == TouchPhase.Ended)
                        {
                            endTouchPosition = touch.position.y;


                            // A release more than jumpSwipeDistance pixels above its start counts
                            // as a swipe: start 300, end 420 gives 120, which with the default of
                            // 1 jumps, while any other release, including a plain tap, punches.
                            if (endTouchPosition - startTouchPosition > jumpSwipeDistance)
                            {
                                ApplyJumpForce();
                            }
                            else
                            {
                                fistController.Punch();
                                phoneHandController.Punch();
                            }
                        }
                    

                    
                }
                // Tilting or shaking the device so its y acceleration passes punchThreshold also
                // punches, checked every frame.
                if (Input.acceleration.y> punchThreshold)
                {
                    fistController.Punch();
                    phoneHandController.Punch();
                }
            }
        }
    }

    void ApplyJumpForce()
    {
        if (captured)
        {
            return;
        }
        jumping = true;
        Rigidbody body = GetComponent<Rigidbody>();
        transform.position = new Vector3(transform.position.x, transform.position.y + 0.8f, transform.position.z);
        // VelocityChange adds the values straight to velocity regardless of mass; with the
        // defaults the body gains 500 up and 200 forward, and the next ApplyMovement cuts the
        // total back to jumpMaxSpeed, 20.
        body.AddForce(Vector3.up * jumpForce, ForceMode.VelocityChange);
        body.AddForce(transform.forward * jumpForwardForce, ForceMode.VelocityChange);
    }


    void CheckIfGrounded()
    {
        if (Physics.Raycast(transform.position, -transform.up, out RaycastHit hit, Mathf.Infinity, layerMask))
        {
            if(hit.collider!=null)
            {
                // A ray hitting nothing leaves grounded unchanged; landing within
                // groundCheckHeight also ends the jump state so forward force resumes.
                if(hit.distance<groundCheckHeight)
                {
                    grounded = true;
                    jumping= false;
                }
                else
                {
                    grounded = false;
                }
               
            }
           
        }
    }
    /// <summary>
    /// Sets captured on every physics step of contact and restarts the 0.3 s release, so the hold
    /// ends about 0.3 s after the last contact.
    /// </summary>
    private void OnTriggerStay(Collider collider)
    {
        if(collider.transform.CompareTag("homeless"))
        {
            captured= true;
            // ReleaseCapture is the only coroutine this component starts, so stopping all of them
            // restarts the release timer.
            StopAllCoroutines();
            StartCoroutine(ReleaseCapture());
        }
    }

    IEnumerator ReleaseCapture()
    {
        yield return new WaitForSeconds(0.3f);
        captured= false;
    }

    private void OnTriggerExit(Collider collider)
    {
        // Leaving the trigger frees the player at once rather than waiting for the release timer.
        if (collider.transform.CompareTag("homeless"))
        {
            captured = false;
        }
    }
    private void OnCollisionStay(Collision collider)
    {
        // Solid contacts with a homeless-tagged body hold the player the same way trigger contacts
        // do.
        if (collider.transform.CompareTag("homeless"))
        {
            captured = true;
            StopAllCoroutines();
            StartCoroutine(ReleaseCapture());
        }
    }
}
