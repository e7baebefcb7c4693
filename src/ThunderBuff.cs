/*
 * Freezes the game for half a second. A coroutine on the player adds the buff to ActBuff and sets
 * GameControl's isFreeze, counts TimeLeft down each frame, then removes the buff. Unlike the oil,
 * invincibility and slow buffs, this countdown ignores the active style. A repeat activation
 * resets the existing countdown instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThunderBuff : NewBuff
{
    public ThunderBuff() 
    {
        TimeLeft = 0.5f;
        Status = "CarIdle";
       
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
            GameControl.instance.isFreeze = true;
            while (TimeLeft > 0)
            {   
                
                TimeLeft -= Time.deltaTime;
                yield return null;

            }

            PlayerController.instance.ActBuff.Remove(this);
            // The freeze is left in place while a style change is underway.
            if (!GameControl.instance.isChangingStyle)
            {
                GameControl.instance.isFreeze = false;
            }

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
            if (b is ThunderBuff)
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
            if (b is ThunderBuff)
            {
                b.TimeLeft = TimeLeft;
                break;
            }
        }
    }



}
