/*
 * Each frame, copies the parent's local rotation with its z component negated; a parent turned 30°
 * about z gives −30° here.
 */
using UnityEngine;

public class RHULookDown : MonoBehaviour
{
    void Update()
    {
        Quaternion tempRotation = transform.parent.transform.localRotation;

        tempRotation.z *= -1;

        transform.localRotation = tempRotation;
    }
}
