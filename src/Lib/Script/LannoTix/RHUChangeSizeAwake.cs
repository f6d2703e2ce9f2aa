/*
 * Applies targetSize as the local scale once at Awake, then removes this component so it does no
 * further work.
 */
using UnityEngine;

public class RHUChangeSizeAwake : MonoBehaviour
{
    public Vector3 targetSize;

    //////////////////////////////////////////////////////////////////////////////////////////

    void Awake()
    {
        transform.localScale = targetSize;

        Destroy(this);
    }
}
