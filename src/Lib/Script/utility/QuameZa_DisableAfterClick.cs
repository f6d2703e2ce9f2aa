/*
 * On the signal, disables the assigned box collider so it no longer registers hits; nothing here
 * turns it back on.
 */
using UnityEngine;

public class QuameZa_DisableAfterClick : MonoBehaviour
{
    public BoxCollider target;

    //////////////////////////////////////////////////////////////////////////////////////////

    public void OnSignal()
    {
        target.enabled = false;
    }
}
