/*
 * Each time the object is enabled, resets its scale tween and plays it forward from the start;
 * Awake fills target before that first happens.
 */
using UnityEngine;

[RequireComponent(typeof(TweenScale))]
public class RHUI_ScaleTweenRewinder : MonoBehaviour
{
    public TweenScale target;
    
    void Awake()
    {
        if(target == null)
            target = transform.gameObject.GetComponent<TweenScale>();
    }
    
    void OnEnable()
    {
        target.Reset();
        target.Play(true);
    }
}
