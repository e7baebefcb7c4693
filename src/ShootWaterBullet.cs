/*
 * Spawns a bullet 0.5 below this object while the game runs in Pixel style with MP left and no
 * tutorial or style change in progress. Each bullet is parented under Container, and the loop
 * lasts for the object's life.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShootWaterBullet : MonoBehaviour
{
    public GameObject bullet;
    public GameObject Container;

    private void Start()
    {
        StartCoroutine(Shooting());
    }

    IEnumerator Shooting()
    {
        while (true)
        {
            if (!GameControl.instance.isTutoring && 
                !GameControl.instance.isChangingStyle && 
                GameControl.instance.isGameStart && 
                GameControl.instance.ActiveStyle == GameStyle.Pixel &&
                PlayerController.instance.Mp > 0)
            {
                GameObject obj = Instantiate(bullet, new Vector2(transform.position.x, transform.position.y - 0.5f), Quaternion.identity);
                obj.transform.SetParent(Container.transform);
                // After a shot the extra yield adds one frame, so shots come every 0.2 s plus one
                // frame; when the conditions fail, it checks again every frame.
                yield return new WaitForSeconds(0.2f);
            }
            yield return null;
        }
    }
}
