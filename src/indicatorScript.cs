/*
 * Each frame compares the player's z with the z of each trigger held by triggerManager and calls
 * that trigger's indicator method while the player is still short of it. All checks run every
 * frame in a fixed order. Five of them hide the arrow once the player is past their trigger, and
 * such a hide comes after any earlier indicator call in the same frame.
 */
using UnityEngine;

public class indicatorScript : MonoBehaviour
{
    public GameObject arrow;
    public Transform player;
    public triggerManager triggerManager;
    private float playerZ;
    private float distanceBetween;

    private void Start()
    {
        // In this script, only the else branches in Update touch the arrow after this.
        arrow.SetActive(false);

    }

    private void Update()
    {
        playerZ = player.position.z;

        // Only z is compared; at equal z the player already counts as past.
        if (playerZ < triggerManager.parkTrigger.position.z)
        {
            triggerManager.parkIndicator();
        }
        else
        {
            arrow.SetActive(false);
        }

        if (playerZ < triggerManager.postOfficeTrigger.position.z)
        {
            triggerManager.postOfficeIndicator();
        }
        else
        {
            arrow.SetActive(false);
        }

        // Apartment, city sign and dive have no else, so passing them leaves the arrow as it is.
        if (playerZ < triggerManager.apartmentTrigger.position.z)
        {
            triggerManager.apartmentIndicator();
        }

        if (playerZ < triggerManager.citySignTrigger.position.z)
        {
            triggerManager.citySignIndicator();
        }

        if (playerZ < triggerManager.diveTrigger.position.z)
        {
            triggerManager.diveIndicator();
        }

        if (playerZ < triggerManager.hospitalTrigger.position.z)
        {
            triggerManager.hospitalIndicator();
        }
        else
        {
            arrow.SetActive(false);
        }

        if (playerZ < triggerManager.trainTrigger.position.z)
        {
            triggerManager.trainIndicator();
        }
        else
        {
            arrow.SetActive(false);
        }

        // Church is checked last, so once the player is past it this Update always ends with the
        // arrow hidden.
        if (playerZ < triggerManager.churchTrigger.position.z)
        {
            triggerManager.churchIndicator();
        }
        else
        {
            arrow.SetActive(false);
        }
    }
}
