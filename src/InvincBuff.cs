/*
 * Grants timed invincibility. Activation changes the player's face, then a coroutine on the player
 * adds the buff to ActBuff, sets isInvinc and InvincTimer, and raises scroll speed by 1.5. This
 * lasts until the five-second countdown ends or the style leaves Real. A repeat activation resets
 * InvincTimer and the existing buff's TimeLeft to 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InvincBuff : NewBuff
{

    float Amount;

    public InvincBuff()
    {
        Status = "Idle";
        TimeLeft = 5f;
        Amount = 1.5f;
    }
    public override void Activate()
    {
        base.Activate();
        PlayerController.instance.StartCoroutine(Effect());
    }




    IEnumerator Effect()
    {
        if (!isContainSame())
        {
            PlayerController.instance.ActBuff.Add(this);
            PlayerController.instance.isInvinc = true;
            PlayerController.instance.InvincTimer = TimeLeft;
            GameControl.instance.scrollspeed += Amount;
            while (TimeLeft > 0)
            {
                if (GameControl.instance.ActiveStyle != GameStyle.Real)
                {
                    break;
                }
                TimeLeft -= Time.deltaTime;
                yield return null;

            }
            // Speed is lowered back only if the result stays non-negative; for example, a speed of
            // 1 is left unchanged rather than dropping to -0.5.
            if (GameControl.instance.scrollspeed - Amount >= 0)
            {
                GameControl.instance.scrollspeed -= Amount;
            }
            PlayerController.instance.ActBuff.Remove(this);
            PlayerController.instance.FaceController.FaceCheck();
            PlayerController.instance.isInvinc = false;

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
            if (b is InvincBuff)
            {
                return true;
            }
        }
        return false;
    }

    void RenewTimeLeft()
    {
        // TimeLeft here is this new instance's untouched constructor value of 5.
        PlayerController.instance.InvincTimer = TimeLeft;
        foreach (NewBuff b in PlayerController.instance.ActBuff)
        {

            if (b is InvincBuff)
            {
                b.TimeLeft = TimeLeft;
                break;
            }
        }
    }



}
