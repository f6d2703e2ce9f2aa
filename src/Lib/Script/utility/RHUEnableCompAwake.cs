/*
 * At Awake, sets the enabled or active state of one mesh renderer or game object, then removes
 * this component in Start.
 */
using UnityEngine;

public class RHUEnableCompAwake : MonoBehaviour
{
    public Object targetComp;
    public bool enable;

    //////////////////////////////////////////////////////////////////////////////////////////

    void Awake()
    {
        System.Type tempType = targetComp.GetType();
        
        // The type must match exactly, so any other object type is left untouched.
        if(tempType == typeof(MeshRenderer) )
        {
            ((MeshRenderer)targetComp).enabled = enable;
        }
        else if(tempType == typeof(GameObject))
        {
            ((GameObject)targetComp).SetActive(enable);
        }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    void Start()
    {
        Destroy(this);
    }
}
