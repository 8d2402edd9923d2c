using System.Collections;
using UnityEngine;

public class objectFlash : MonoBehaviour
{
    public GameObject selectedObject;
    public float redCol;
    public float greenCol;
    public float blueCol;
    public float transparent;
    public float transpAmt;
    public float waitForSecs;
    public float transpHigh;
    public float transpLow;
    public bool startedFlashing;
    public bool flashingIn = true;

    private void Update()
    {
        // One step of the flash runs at a time, and the next starts once it has waited waitForSecs.
        if (!startedFlashing)
        {
            startedFlashing = true;
            StartCoroutine(FlashObject());
        }
        // Writes the colour every frame using the current transparency value as alpha.
        selectedObject.GetComponent<Renderer>().material.color = new Color(redCol, greenCol, blueCol, transparent);
    }

    IEnumerator FlashObject()
    {
        if (flashingIn)
        {
            // Reverses direction on reaching the low bound; the step that crosses it is not
            // undone, so alpha can overshoot by up to transpAmt.
            if (transparent <= transpLow)
            {
                flashingIn = false;
            }
            else
            {
                transparent -= transpAmt;
            }
            yield return new WaitForSeconds(waitForSecs);
        }

        // Checked after the first block, so a call that just flipped flashingIn can run the rising
        // branch in the same pass.
        if (flashingIn == false)
        {
            if (transparent >= transpHigh)
            {
                flashingIn = true;
            }
            else
            {
                transparent += transpAmt;
            }
            yield return new WaitForSeconds(waitForSecs);
        }
        startedFlashing = false;
    }

    private void OnDisable()
    {
        // Switching the object off stops its coroutines, so the flash starts again when it is on.
        startedFlashing = false;
    }
}
