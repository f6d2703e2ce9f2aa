/*
 * At Awake, hooks Rewind onto the sequencer's finished, paused and started events, using a
 * sequencer on the same object if none is assigned. Rewind itself only writes a debug log line.
 */
using UnityEngine;

public class RHSeqAutoRewind : MonoBehaviour
{
    public USSequencer targetSequencer;

    //////////////////////////////////////////////////////////////////////////////////////////

    void Awake()
    {
        if(!targetSequencer)
            targetSequencer = gameObject.GetComponent<USSequencer>();

        targetSequencer.PlaybackFinished += Rewind;
        targetSequencer.PlaybackPaused += Rewind;
        targetSequencer.PlaybackStarted += Rewind;
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    void Rewind()
    {
        Debug.Log("asdlkgjlaskdjglkajsdg");
    }
}
