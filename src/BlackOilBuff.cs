/*
 * Applies a timed oil effect. Activation changes the player's face, then a coroutine marks the
 * player oiled and raises scroll speed by 2 for up to two seconds before undoing both. Only one
 * BlackOilBuff stays in ActBuff at a time; a repeat activation copies its fresh two-second
 * TimeLeft onto the existing buff, restarting that countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlackOilBuff : NewBuff
{
    float Amount;

    public BlackOilBuff()
    {
        Status = "Oiled";
        TimeLeft = 2f;
        Amount = 2f;
    }

    public override void Activate()
    {
        base.Activate();
        // NewBuff is not a MonoBehaviour, so the coroutine has to run on the player's component.
        PlayerController.instance.StartCoroutine(Effect());

    }

    IEnumerator Effect()
    {
        if (!isContainSame())
        {
            PlayerController.instance.ActBuff.Add(this);
            PlayerController.instance.isOiled = true;
            GameControl.instance.scrollspeed += Amount;

            while (TimeLeft > 0)
            {
                // Leaving the Real style ends the effect early and goes straight to cleanup.
                if (GameControl.instance.ActiveStyle != GameStyle.Real)
                {
                    break;
                }
                TimeLeft -= Time.deltaTime;
                yield return null;

            }
            PlayerController.instance.ActBuff.Remove(this);
            PlayerController.instance.FaceController.FaceCheck();
            // Speed is lowered back only if the result stays non-negative; at a speed of 1.5 the 2
            // is not subtracted.
            if (GameControl.instance.scrollspeed - Amount >= 0)
            {
                GameControl.instance.scrollspeed -= Amount;
            }
            PlayerController.instance.isOiled = false;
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
            if (b is BlackOilBuff)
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
            if (b is BlackOilBuff)
            {
                b.TimeLeft = TimeLeft;
                break;
            }
        }
    }


}
