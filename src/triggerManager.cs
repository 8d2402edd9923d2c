using UnityEngine;

/// <summary>
/// Holds one shared arrow for every landmark guide, so whichever guide runs last in a frame sets
/// its rotation.
/// </summary>
public class triggerManager : MonoBehaviour
{
    public GameObject arrow;

    public Transform parkTrigger;
    public Transform postOfficeTrigger;
    public Transform apartmentTrigger;
    public Transform citySignTrigger;
    public Transform diveTrigger;
    public Transform hospitalTrigger;
    public Transform trainTrigger;
    public Transform churchTrigger;
    public Transform player;

    private float playerX;
    private float playerZ;

    /// <summary>
    /// Overwritten by each guide call, so it holds only the most recent landmark's distance.
    /// </summary>
    private float distanceBetween;

    /// <summary>
    /// Nothing here hides the arrow when the player leaves range, so once shown it stays visible
    /// with its last rotation until other code turns it off.
    /// </summary>
    public void parkIndicator()
    {
        // Distance is full 3D, so height differences count toward the 40-unit radius as well as
        // ground distance.
        distanceBetween = Vector3.Distance(parkTrigger.position, player.position);

        // playerX and playerZ are stored but not read in this class; the side check reads
        // player.position directly.
        playerX = player.position.x;
        playerZ = player.position.z;

        // The arrow shows only within 40 units of the trigger and with the player on the
        // negative-x half of the map; at exactly x = 0 neither half's guides fire.
        if (distanceBetween <= 40 && player.position.x < 0)
        {
            // InverseTransformPoint gives the target in the player's local space, so the angle
            // follows the player's facing: a target straight ahead (local x 0, z positive) gives 0
            // degrees, one directly to the right gives 90.
            Vector3 dirToTarget = player.InverseTransformPoint(parkTrigger.position);

            // Calculate the arrow rotation to face the target.
            float arrowRotation = Mathf.Atan2(dirToTarget.x, dirToTarget.z) * Mathf.Rad2Deg;

            // Rotate the arrow to face the target.
            arrow.transform.localEulerAngles = new Vector3(0, arrowRotation, 0); ;

            // Activate the arrow.
            arrow.SetActive(true);
        }
    }

    public void postOfficeIndicator()
    {
        distanceBetween = Vector3.Distance(postOfficeTrigger.position, player.position);

        playerX = player.position.x;
        playerZ = player.position.z;

        // This landmark's guide needs the player on the positive-x half, the opposite of the park
        // and church guides.
        if (distanceBetween <= 40 && player.position.x > 0)
        {
            Vector3 dirToTarget = player.InverseTransformPoint(postOfficeTrigger.position);

            // Calculate the arrow rotation to face the target.
            float arrowRotation = Mathf.Atan2(dirToTarget.x, dirToTarget.z) * Mathf.Rad2Deg;

            // Rotate the arrow to face the target.
            arrow.transform.localEulerAngles = new Vector3(0, arrowRotation, 0); ;

            // Activate the arrow.
            arrow.SetActive(true);
        }
    }

    public void hospitalIndicator()
    {
        distanceBetween = Vector3.Distance(hospitalTrigger.position, player.position);

        playerX = player.position.x;
        playerZ = player.position.z;

        if (distanceBetween <= 40 && player.position.x > 0)
        {
            Vector3 dirToTarget = player.InverseTransformPoint(hospitalTrigger.position);

            // Calculate the arrow rotation to face the target.
            float arrowRotation = Mathf.Atan2(dirToTarget.x, dirToTarget.z) * Mathf.Rad2Deg;

            // Rotate the arrow to face the target.
            arrow.transform.localEulerAngles = new Vector3(0, arrowRotation, 0); ;

            // Activate the arrow.
            arrow.SetActive(true);
        }
    }

    public void citySignIndicator()
    {
        distanceBetween = Vector3.Distance(citySignTrigger.position, player.position);

        playerX = player.position.x;
        playerZ = player.position.z;

        if (distanceBetween <= 40 && player.position.x > 0)
        {
            Vector3 dirToTarget = player.InverseTransformPoint(citySignTrigger.position);

            // Calculate the arrow rotation to face the target.
            float arrowRotation = Mathf.Atan2(dirToTarget.x, dirToTarget.z) * Mathf.Rad2Deg;

            // Rotate the arrow to face the target.
            arrow.transform.localEulerAngles = new Vector3(0, arrowRotation, 0); ;

            // Activate the arrow.
            arrow.SetActive(true);
        }
    }

    public void trainIndicator()
    {
        distanceBetween = Vector3.Distance(trainTrigger.position, player.position);

        playerX = player.position.x;
        playerZ = player.position.z;

        if (distanceBetween <= 40 && player.position.x < 0)
        {
            Vector3 dirToTarget = player.InverseTransformPoint(trainTrigger.position);

            // Calculate the arrow rotation to face the target.
            float arrowRotation = Mathf.Atan2(dirToTarget.x, dirToTarget.z) * Mathf.Rad2Deg;

            // Rotate the arrow to face the target.
            arrow.transform.localEulerAngles = new Vector3(0, arrowRotation, 0); ;

            // Activate the arrow.
            arrow.SetActive(true);
        }
    }

    public void apartmentIndicator()
    {
        distanceBetween = Vector3.Distance(apartmentTrigger.position, player.position);

        playerX = player.position.x;
        playerZ = player.position.z;

        if (distanceBetween <= 40 && player.position.x < 0)
        {
            Vector3 dirToTarget = player.InverseTransformPoint(apartmentTrigger.position);

            // Calculate the arrow rotation to face the target.
            float arrowRotation = Mathf.Atan2(dirToTarget.x, dirToTarget.z) * Mathf.Rad2Deg;

            // Rotate the arrow to face the target.
            arrow.transform.localEulerAngles = new Vector3(0, arrowRotation, 0); ;

            // Activate the arrow.
            arrow.SetActive(true);
        }
    }

    public void churchIndicator()
    {
        distanceBetween = Vector3.Distance(churchTrigger.position, player.position);

        playerX = player.position.x;
        playerZ = player.position.z;

        if (distanceBetween <= 40 && player.position.x < 0)
        {
            Vector3 dirToTarget = player.InverseTransformPoint(churchTrigger.position);

            // Calculate the arrow rotation to face the target.
            float arrowRotation = Mathf.Atan2(dirToTarget.x, dirToTarget.z) * Mathf.Rad2Deg;

            // Rotate the arrow to face the target.
            arrow.transform.localEulerAngles = new Vector3(0, arrowRotation, 0); ;

            // Activate the arrow.
            arrow.SetActive(true);
        }
    }

    /// <summary>
    /// Same range and negative-x side check as the park guide.
    /// </summary>
    public void diveIndicator()
    {
        distanceBetween = Vector3.Distance(diveTrigger.position, player.position);

        playerX = player.position.x;
        playerZ = player.position.z;

        if (distanceBetween <= 40 && player.position.x < 0)
        {
            Vector3 dirToTarget = player.InverseTransformPoint(diveTrigger.position);

            // Calculate the arrow rotation to face the target.
            float arrowRotation = Mathf.Atan2(dirToTarget.x, dirToTarget.z) * Mathf.Rad2Deg;

            // Rotate the arrow to face the target.
            arrow.transform.localEulerAngles = new Vector3(0, arrowRotation, 0);

            // Activate the arrow.
            arrow.SetActive(true);
        }
    }
}
