/*
 * Sets the pigeon's Animator bools each physics step from the state pigeonMove exposes: horizontal
 * input, whether it is too far from the centre line, and which end trigger it has entered. Its own
 * flags center, turnedR and turnedL record the last turn asked for, and the branches combine them
 * with the sign of x to pick the next pose. Once the graveyard is reached it stops the random
 * flaps started in Start. It fires the landing trigger near the end z and hides the letter on
 * arrival.
 */
using System.Collections;
using UnityEngine;

public class pigeonAnim : MonoBehaviour
{
    public pigeonMove pigeonMove;
    private Animator animator;
    private bool isFlapping;
    /// <summary>
    /// turnedR and turnedL hold the direction of the last turn this script set, and center that
    /// none is under way; the graveyard branch sets bools without touching them.
    /// </summary>
    private bool turnedR;
    private bool turnedL;
    private bool center;
    public GameObject letter;
    /// <summary>
    /// Kept so StopCoroutine can stop this exact run of pigeonFlap.
    /// </summary>
    IEnumerator flying;
    private bool directionChange;

    float horizontal;

    void Start()
    {
        animator = GetComponent<Animator>();
        flying = pigeonFlap();
        StartCoroutine(flying);
        // center starts true, so the first nonzero input goes through the centre checks.
        center = true;
    }

    private void FixedUpdate()
    {
        // This is the value pigeonMove stores, which may already carry its diagonal scaling.
        horizontal = pigeonMove.horizontal;

        // If both end flags are set, the graveyard branch below wins.
        if (pigeonMove.toGraveyardCollided == false && pigeonMove.awayCollided == false)
        {
            ///////////CENTER///////////////////
            if (center == true && horizontal > 0)
            {
                // center is cleared here, so the side checks below already see a turn in progress
                // in this same step.
                animator.SetBool("isTurningLtoR", false);
                animator.SetBool("isTurningRtoL", false);
                center = false;
                animator.SetBool("idle", false);
                animator.SetBool("isTurningR", true);
                turnedR = true;
                animator.SetBool("isTurningL", false);
            }

            if (center == true && horizontal < 0)
            {
                // With zero input neither centre check fires and center stays true.
                center = false;
                animator.SetBool("idle", false);
                animator.SetBool("isTurningR", false);
                animator.SetBool("isTurningL", true);
                turnedL = true;
                animator.SetBool("isTurningLtoR", false);
                animator.SetBool("isTurningRtoL", false);
            }

            ///////////R/////////////////////
            if (transform.position.x > 0 && pigeonMove.pigeonTooFar == false)
            {
                // A plain right turn needs right input, no recorded turn, no left-to-right
                // crossing and center cleared.
                if (horizontal > 0 && turnedL == false && turnedR == false && animator.GetBool("isTurningLtoR") == false  && center == false)
                {
                    animator.SetBool("isTurningR", true);
                    turnedR = true;
                    animator.SetBool("isTurningL", false);
                    turnedL = false;
                    animator.SetBool("isTurningLtoR", false);
                    animator.SetBool("isTurningRtoL", false);
                    animator.SetBool("idle", false);
                }
                else if (horizontal <= 0 && turnedR == true)
                {
                    // Zero input counts too: releasing the key while turned right, e.g. x = 3 and
                    // horizontal 0, plays the right-to-left crossing and records left.
                    animator.SetBool("isTurningRtoL", true);
                    turnedL = true;
                    animator.SetBool("isTurningR", false);
                    turnedR = false;
                    animator.SetBool("isTurningL", false);
                    animator.SetBool("isTurningLtoR", false);
                    animator.SetBool("idle", false);
                }
                else if (horizontal > 0 && turnedL == true && center == false)
                {
                    // Right input after a right-to-left crossing plays the left-to-right crossing
                    // and records right.
                    animator.SetBool("isTurningRtoL", false);
                    turnedL = false;
                    animator.SetBool("isTurningLtoR", true);
                    turnedR = true;
                    animator.SetBool("isTurningR", false);
                    animator.SetBool("isTurningL", false);
                    animator.SetBool("idle", false);
                }
                else if (horizontal <= 0 && animator.GetBool("idle") == true)
                {
                    // Reached when idle is on and input is zero or left while x > 0, e.g. after a
                    // reset to idle with no input; the pigeon leaves idle straight into a left
                    // turn.
                    animator.SetBool("idle", false);
                    center = false;
                    animator.SetBool("isTurningL", true);
                    turnedL = true;
                    animator.SetBool("isTurningLtoR", false);
                    animator.SetBool("isTurningR", false);
                    turnedR = false;
                    animator.SetBool("isTurningRtoL", false);
                }
            }


            ///////////L/////////////////////
            else if (transform.position.x < 0 && pigeonMove.pigeonTooFar == false)
            {
                // Mirror of the right side, with the sign tests flipped and zero input grouped
                // with right.
                if (horizontal < 0 && turnedR == false && turnedL == false && animator.GetBool("isTurningRtoL") == false  && center == false)
                {
                    animator.SetBool("isTurningL", true);
                    turnedL = true;
                    animator.SetBool("isTurningR", false);
                    turnedR = false;
                    animator.SetBool("isTurningLtoR", false);
                    animator.SetBool("isTurningRtoL", false);
                    animator.SetBool("idle", false);
                }
                else if (horizontal >= 0 && turnedL == true)
                {
                    animator.SetBool("isTurningLtoR", true);
                    turnedR = true;
                    animator.SetBool("isTurningL", false);
                    turnedL = false;
                    animator.SetBool("isTurningR", false);
                    animator.SetBool("isTurningRtoL", false);
                    animator.SetBool("idle", false);
                }
                else if (horizontal < 0 && turnedR == true && center == false)
                {
                    animator.SetBool("isTurningLtoR", false);
                    turnedR = false;
                    animator.SetBool("isTurningRtoL", true);
                    turnedL = true;
                    animator.SetBool("isTurningR", false);
                    animator.SetBool("isTurningL", false);
                    animator.SetBool("idle", false);
                }
                else if (horizontal >= 0 && animator.GetBool("idle") == true)
                {
                    animator.SetBool("idle", false);
                    center = false;
                    animator.SetBool("isTurningR", true);
                    turnedR = true;
                    animator.SetBool("isTurningLtoR", false);
                    animator.SetBool("isTurningL", false);
                    turnedL = false;
                    animator.SetBool("isTurningRtoL", false);
                }
            }



            ///////////FAR/////////////////////
            else if (transform.position.x > 0 && horizontal > 0 && pigeonMove.pigeonTooFar == true)
            {
                // Still pushing outward while too far: the centre check above may already have set
                // a turn this step, and this branch puts everything back to idle with center set.
                animator.SetBool("isTurningLtoR", false);
                animator.SetBool("isTurningRtoL", false);
                animator.SetBool("isTurningR", false);
                animator.SetBool("isTurningL", false);
                turnedL = false;
                turnedR = false;
                animator.SetBool("idle", true);
                center = true;
            }
            else if (transform.position.x < 0 && horizontal < 0 && pigeonMove.pigeonTooFar == true)
            {
                animator.SetBool("isTurningLtoR", false);
                animator.SetBool("isTurningRtoL", false);
                animator.SetBool("isTurningR", false);
                animator.SetBool("isTurningL", false);
                turnedL = false;
                turnedR = false;
                animator.SetBool("idle", true);
                center = true;
            }
            else  //player is letting go after being too far away
            {
                // This also catches x exactly 0, where no side or far test matches, so the pigeon
                // idles on the centre line.
                center = true;
                turnedL = false;
                turnedR = false;
                animator.SetBool("idle", true);

                animator.SetBool("isTurningR", false);
                animator.SetBool("isTurningL", false);
                animator.SetBool("isTurningLtoR", false);
                animator.SetBool("isTurningRtoL", false);
            }

        }
        else if (pigeonMove.toGraveyardCollided == true)
        {
            // Picks a crossing by the sign of x with a ±0.02 dead zone: x = -0.5 gives
            // left-to-right, 0.5 right-to-left, 0.01 idle.
            if (transform.position.x < -0.02f)
            {
                animator.SetBool("isTurningRtoL", false);
                animator.SetBool("isTurningLtoR", true);
                animator.SetBool("isTurningL", false);
                animator.SetBool("isTurningR", false);
                animator.SetBool("idle", false);
            }
            else if (transform.position.x > 0.02f)
            {
                animator.SetBool("isTurningRtoL", true);
                animator.SetBool("isTurningLtoR", false);
                animator.SetBool("isTurningR", false);
                animator.SetBool("isTurningL", false);
                animator.SetBool("idle", false);
            }
            else
            {
                animator.SetBool("isTurningRtoL", false);
                animator.SetBool("isTurningLtoR", false);
                animator.SetBool("isTurningR", false);
                animator.SetBool("isTurningL", false);
                animator.SetBool("idle", true);
            }
        }
        ///////////AWAY/////////////////////
        else if (pigeonMove.awayCollided == true)
        {
            // On the left side a right turn first becomes a right-to-left crossing, then next
            // step, with turnedL now set, a plain left turn.
            if (transform.position.x < 0 && turnedR == true)
            {
                animator.SetBool("isTurningRtoL", true);
                turnedR = false;
                turnedL = true;
                animator.SetBool("isTurningLtoR", false);
                animator.SetBool("isTurningR", false);
                animator.SetBool("isTurningL", false);
                animator.SetBool("idle", false);
            }
            else if (transform.position.x < 0 && turnedL == true)
            {
                animator.SetBool("isTurningRtoL", false);
                animator.SetBool("isTurningLtoR", false);
                animator.SetBool("isTurningR", false);
                animator.SetBool("isTurningL", true);
                animator.SetBool("idle", false);
            }
            else if (transform.position.x > 0 && turnedL == true)
            {
                // turnedL is not cleared, so this branch repeats every step and the crossing stays
                // on.
                animator.SetBool("isTurningRtoL", false);
                animator.SetBool("isTurningLtoR", true);
                animator.SetBool("isTurningR", false);
                animator.SetBool("isTurningL", false);
                animator.SetBool("idle", false);
            }
            else if (transform.position.x > 0 && turnedR == true)
            {
                // With neither flag set, or at x exactly 0, no branch matches and the bools keep
                // their last values.
                animator.SetBool("isTurningRtoL", false);
                animator.SetBool("isTurningLtoR", false);
                animator.SetBool("isTurningR", true);
                animator.SetBool("isTurningL", false);
                animator.SetBool("idle", false);
            }
        }


        if (pigeonMove.graveyardCollided == true)
        {
            // Runs every step once the graveyard flag is set; it halts only the flaps, not the
            // turn logic.
            StopCoroutine(flying);
        }

        // With the end at z = 100 this holds from z = 97 on, re-firing the landing trigger each
        // step and clearing only the plain turn bools.
        if (pigeonMove.pigeon.position.z >= pigeonMove.endPosition.position.z - 3 && pigeonMove.awayCollided != true)
        {
            Debug.Log("stop flaP");
            animator.SetTrigger("pigeonLand");
            animator.SetBool("isTurningR", false);
            animator.SetBool("isTurningL", false);
        }

        // The distance is in all three axes, and this check runs in every phase.
        if (Vector3.Distance(pigeonMove.pigeon.position, pigeonMove.endPosition.position) <= 0.01)
        {
            letter.SetActive(false);
        }
    }



    IEnumerator pigeonFlap()
    {
        // The int overload of Random.Range excludes its maximum, so each wait is a whole 2 to 14
        // seconds.
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(2, 15));
            animator.SetTrigger("isFlapping");
        }
    }
}
