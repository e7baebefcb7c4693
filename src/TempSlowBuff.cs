/*
 * Briefly slows scrolling. A coroutine on the player lowers scroll speed by 1 for up to half a
 * second, ending early if the style leaves Cartoon, then adds the 1 back. Only one instance stays
 * in ActBuff; a repeat activation resets the existing buff's countdown to 0.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TempSlowBuff : NewBuff
{
    float Amount;

    public TempSlowBuff()
    {
        TimeLeft = 0.5f;
        Amount = 1f;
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
            GameControl.instance.scrollspeed -= Amount;
       
            while (TimeLeft > 0)
            {
                
                if (GameControl.instance.ActiveStyle != GameStyle.Cartoon)
                {
                    break;
                }
                TimeLeft -= Time.deltaTime;
                yield return null;

            }

            
            PlayerController.instance.ActBuff.Remove(this);
            // The restore is unconditional, so if nothing else changed the speed it returns
            // exactly to its prior value, for example 5 to 4 and back to 5.
            GameControl.instance.scrollspeed += Amount;
            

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
            if (b is TempSlowBuff)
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
            if (b is TempSlowBuff)
            {
                b.TimeLeft = TimeLeft;
                break;
            }
        }
    }


}
