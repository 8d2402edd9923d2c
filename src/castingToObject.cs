/*
 * Each frame casts a ray along this object's forward axis and stores the hit object's name in both
 * a static field and an instance field.
 */
using UnityEngine;

public class castingToObject : MonoBehaviour
{
    public static string selectedObject;
    public string internalObject;
    public RaycastHit theObject;

    private void Update()
    {
        // A miss leaves both names at the last hit.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out theObject))
        {
            selectedObject = theObject.transform.gameObject.name;
            internalObject = theObject.transform.gameObject.name;
        }
    }
}
