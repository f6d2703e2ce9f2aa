/*
 * Turns touches into per-call events indexed by TOUCH_INDEX. A touch that begins on a collider
 * tagged "GameItem" reports ITEM, and one that begins anywhere except "Pause" reports TOUCH.
 * lastTouchResult remembers which finger holds each slot, so a slot fires once per press and stays
 * blocked until that finger ends or cancels. isDownFinger keeps one finger from claiming both
 * slots. GetInput returns a new array on each call, set only where a new press began.
 */
using UnityEngine;

public class RHInput : MonoBehaviour {

    public struct touchResult
    {
        public NOTE_TYPE touchType;
        public int fingerID;
    }

    bool isDownMouseButton = false;
    bool isDownAKey = false;
    bool isDownSpaceKey = false;

    NOTE_TYPE[] lastResult = new NOTE_TYPE[(int)TOUCH_INDEX.MAX];
    touchResult[] lastTouchResult = new touchResult[(int)TOUCH_INDEX.MAX];
    /// <summary>
    /// Starts with five entries and grows as needed: a fingerId of 6 resizes it to 7.
    /// </summary>
    bool[] isDownFinger = new bool[5];

    
    public NOTE_TYPE[] GetInput()
    {

        NOTE_TYPE[] multiResult = new NOTE_TYPE[(int)TOUCH_INDEX.MAX];

        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.fingerId >= isDownFinger.Length) System.Array.Resize(ref isDownFinger, touch.fingerId + 1);
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        // Nothing hit gives an empty string, which falls into the TOUCH branch.
                        string hitTag = GetTouchHit(touch);

                        if (hitTag == "GameItem")
                        {
                            // Requires the ITEM slot to be free and this finger not already
                            // holding the other slot.
                            if (lastTouchResult[(int)TOUCH_INDEX.ITEM].touchType == NOTE_TYPE.NONE && !isDownFinger[touch.fingerId])
                            {
                                multiResult[(int)TOUCH_INDEX.ITEM] = NOTE_TYPE.ITEM;
                                lastTouchResult[(int)TOUCH_INDEX.ITEM].touchType = NOTE_TYPE.ITEM;
                                lastTouchResult[(int)TOUCH_INDEX.ITEM].fingerID = touch.fingerId;
                                isDownFinger[touch.fingerId] = true;
                            }
                        }
                        else if (hitTag != "Pause")
                        {
                            // The same check as for items. A second finger pressing while the
                            // first still holds the slot is ignored.
                            if (lastTouchResult[(int)TOUCH_INDEX.NOTE].touchType == NOTE_TYPE.NONE && !isDownFinger[touch.fingerId])
                            {
                                multiResult[(int)TOUCH_INDEX.NOTE] = NOTE_TYPE.TOUCH;
                                lastTouchResult[(int)TOUCH_INDEX.NOTE].touchType = NOTE_TYPE.TOUCH;
                                lastTouchResult[(int)TOUCH_INDEX.NOTE].fingerID = touch.fingerId;
                                isDownFinger[touch.fingerId] = true;
                            }
                        }
                        break;

                    case TouchPhase.Canceled:
                    case TouchPhase.Ended:
                        // Ending or canceling releases whichever slots this finger holds and
                        // clears its down flag, making it free for a new press.
                        if (lastTouchResult[(int)TOUCH_INDEX.NOTE].fingerID == touch.fingerId)
                        {
                            multiResult[(int)TOUCH_INDEX.NOTE] = NOTE_TYPE.NONE;
                            lastTouchResult[(int)TOUCH_INDEX.NOTE].fingerID = 0;
                            lastTouchResult[(int)TOUCH_INDEX.NOTE].touchType = NOTE_TYPE.NONE;
                            isDownFinger[touch.fingerId] = false;
                           
                        }

                        if (lastTouchResult[(int)TOUCH_INDEX.ITEM].fingerID == touch.fingerId)
                        {
                            multiResult[(int)TOUCH_INDEX.ITEM] = NOTE_TYPE.NONE;
                            lastTouchResult[(int)TOUCH_INDEX.ITEM].fingerID = 0;
                            lastTouchResult[(int)TOUCH_INDEX.ITEM].touchType = NOTE_TYPE.NONE;
                            isDownFinger[touch.fingerId] = false;
                            
                        }
                        break;
                }
            }
        }

        return multiResult;
    }

    private bool IsItemTouch(Touch touch)
    {
        Ray ray = Camera.main.ScreenPointToRay(touch.position);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {

            if (hit.collider.tag == "GameItem")
            {
                return true;
            }
        }

        return false;

    }

    private string GetTouchHit(Touch touch)
    {
        // Casts a ray from Camera.main through the touch point and returns the tag of the first
        // collider hit, or an empty string when nothing is hit.
        Ray ray = Camera.main.ScreenPointToRay(touch.position);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            return hit.collider.tag;
        }
        return string.Empty;
    }
}
