/*
 * Flies the pigeon with its Rigidbody: Update reads the axes and FixedUpdate turns them into
 * velocity. One of three phases runs, set by flags that OnTriggerEnter raises and nothing here
 * clears: free flight held near the start x, a guided approach to the end point, or flying off to
 * the side. pigeonAnim reads these fields to pick poses.
 */
using UnityEngine;

public class pigeonMove : MonoBehaviour
{
    private Rigidbody rb;
    public sceneManager sceneManager;
    public Transform pigeon;
    public Transform endPosition;
    private Vector3 currentPosition;
    private Vector3 startPosition;
    private Vector3 targetPosition;
    private Vector3 finalPosition;
    /// <summary>
    /// Copied once at Start, so later moves of endPosition don't change the target.
    /// </summary>
    private Vector3 gravestonePosition;
    public Transform toGraveyardTrigger;
    public bool pigeonTooFar;
    public bool toGraveyardCollided;
    public bool graveyardCollided;
    public bool awayCollided;
    public AudioSource endAudio;
    public Animator pigeonFlap;

    public float moveSpeed = 0.2f;
    public float hSpeed = 2;
    public float maxDistance = 50f;
    float moveLimiter = 0.7f;
    public float flySpeed = 2.0f;

    public float horizontal;
    float vertical;

    void Start()
    {
        Cursor.visible = false;

        rb = GetComponent<Rigidbody>();
        startPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        gravestonePosition = new Vector3(endPosition.position.x, endPosition.position.y, endPosition.position.z);
    }



    void Update()
    {
        horizontal = Input.GetAxis("Horizontal");
        vertical = Input.GetAxis("Vertical");
    }

    void FixedUpdate()
    {
        // Taken before the diagonal scaling below, so that scaling changes only the stored
        // horizontal, not this step's velocity.
        float hFlySpeed = horizontal * flySpeed * hSpeed;

        if (toGraveyardCollided == false && awayCollided == false)
        {
            currentPosition = transform.position;
            // Same y and z as now, so the distance below is just the x gap, e.g. 55 for x = 55 and
            // a start x of 0.
            targetPosition = new Vector3(startPosition.x, currentPosition.y, currentPosition.z);

            if (horizontal != 0 && vertical != 0) // check for diagonal movement
            {
                // limit movement speed diagonally, so you move at 70% speed
                horizontal *= moveLimiter;
                vertical *= moveLimiter;
            }

            // Beyond maxDistance from the centre line, the sideways velocity points back at it at
            // full sideways speed, whatever the input.
            if (Vector3.Distance(transform.position, targetPosition) > maxDistance)
            {
                // With the defaults and that x = 55, velocity becomes (-4, 0, 2).
                rb.velocity = new Vector3(Mathf.Sign(targetPosition.x - transform.position.x) * flySpeed * hSpeed, 0, flySpeed);
                pigeonTooFar = true;
                Debug.Log("pigeon too far");
            }
            else
            {
                pigeonTooFar = false;
                // Velocity is rewritten only when input is zero or points away from x = 0; with x
                // = -3 and horizontal 0.5 the last velocity stays.
                if (!(transform.position.x < 0 && horizontal > 0) && !(transform.position.x > 0 && horizontal < 0))
                {
                    rb.velocity = new Vector3(hFlySpeed, 0, flySpeed);
                }
            }

            float step = moveSpeed * Time.fixedDeltaTime;
            // Each step also shifts the transform toward the centre line by moveSpeed times the
            // fixed timestep, e.g. 0.004 units at 0.02 s.
            transform.position = Vector3.MoveTowards(currentPosition, targetPosition, step);
        }

        else if (toGraveyardCollided == true)
        {
            // From here on the forward speed is 1, then 0 on arrival.
            flySpeed = 1f;
            finalPosition = new Vector3(pigeon.position.x, pigeon.position.y, pigeon.position.z);

            // Starts from pigeon's position and moves at most 0.03 units per step, alongside the
            // velocity set below.
            transform.position = Vector3.MoveTowards(finalPosition, gravestonePosition, 0.03F);

            // On arrival the pigeon is stopped there, so that no velocity carries it on.
            if (Vector3.Distance(transform.position, gravestonePosition) < 0.001f)
            {
                flySpeed = 0;
                rb.velocity = new Vector3(0, 0, 0);
                print("in position");
            }
            else if (transform.position.x < -0.2f)
            {
                // Outside ±0.2 the sideways speed toward x = 0 is 1, inside it 0.3; only x exactly
                // 0 flies straight.
                rb.velocity = new Vector3(1, 0, flySpeed);
            }
            else if (transform.position.x > 0.2f)
            {
                rb.velocity = new Vector3(-1, 0, flySpeed);
            }
            else if (transform.position.x > -0.2f && transform.position.x < 0)
            {
                rb.velocity = new Vector3(0.3f, 0, flySpeed);
            }
            else if (transform.position.x < 0.2f && transform.position.x > 0)
            {
                rb.velocity = new Vector3(-0.3f, 0, flySpeed);
            }
            else
            {
                rb.velocity = new Vector3(0, 0, flySpeed);
            }
        }

        else if (awayCollided == true)
        {
            if (transform.position.x < 0)
            {
                // At x exactly 0 the velocity isn't set and keeps its last value.
                rb.velocity = new Vector3(-1, 0, flySpeed);
            }
            else if (transform.position.x > 0)
            {
                rb.velocity = new Vector3(1, 0, flySpeed);
            }
            maxDistance = 1000;
        }

    }


    private void OnTriggerEnter(Collider coll)
    {

        // Every entry into a Graveyard or Away trigger starts its own Credits run on this
        // component.
        if (coll.gameObject.tag == "ToGraveyard")
        {
            toGraveyardCollided = true;
        }
        if (coll.gameObject.tag == "Graveyard")
        {
            graveyardCollided = true;
            StartCoroutine(sceneManager.Credits());
        }
        if (coll.gameObject.tag == "Away")
        {
            awayCollided = true;
            StartCoroutine(sceneManager.Credits());

        }
    }



}
