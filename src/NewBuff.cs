/*
 * Base for the timed buffs; Activate shows the face named by Status.
 */
using UnityEngine;

public class NewBuff
{
    public float TimeLeft;
    public string Status;

    public virtual void Activate()
    {
        PlayerController.instance.FaceController.ChangeFace(Status);
    }
}
