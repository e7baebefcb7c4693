/*
 * Makes the player dizzy for two seconds. Activation changes the face, then a coroutine on the
 * player adds the buff to ActBuff and sets isDizzy. It counts down regardless of style, then
 * clears isDizzy and asks the face controller to recheck. Only one instance is kept; a repeat
 * activation resets the existing buff's countdown to 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WindCloudBuff : NewBuff
{

    public WindCloudBuff()
    {
        TimeLeft = 2f;
    }

    public override void Activate()
    {
        base.Activate();
        PlayerController.instance.StartCoroutine(Effect());

    }

    IEnumerator Effect()
    {
        // This runs before this instance is added, so any match is an earlier buff that is still
        // running.
        if (!isContainSame())
        {
            PlayerController.instance.ActBuff.Add(this);
     
            PlayerController.instance.isDizzy = true;
            while (TimeLeft > 0)
            {

                TimeLeft -= Time.deltaTime;
                yield return null;

            }
            PlayerController.instance.ActBuff.Remove(this);
            PlayerController.instance.isDizzy = false;
            PlayerController.instance.FaceController.FaceCheck();

        }
        else
        {
            RenewTimeLeft();
        }
    }


    bool isContainSame()
    {
        foreach (NewBuff b in PlayerController.instance.ActBuff)
        {
            if (b is WindCloudBuff)
            {
                return true;
            }
        }
        return false;
    }

    void RenewTimeLeft()
    {
        foreach (NewBuff b in PlayerController.instance.ActBuff)
        {
            if (b is WindCloudBuff)
            {
                b.TimeLeft = TimeLeft;
                break;
            }
        }
    }


}
