/*
 * Spawns a portal of the active style every 100 meters, at x 0 and a random height between -10.65
 * and -6.3. In Cartoon style it also turns a full Hug meter into a Superman spawn.
 */
using UnityEngine;

public class SpawnPortal : MonoBehaviour
{
    //Portal object and Superman
    public GameObject RealPortal;
    public GameObject CartoonPortal;
    public GameObject PixelPortal;
    public GameObject Superman;

    //Interval of spawnning
    private float nextmeter = 100f;
    private float interval = 100f;
    void Update()
    {
        if (GameControl.instance.isGameStart)
        {
            // Passing nextmeter spawns one portal and moves the mark 100 ahead: past 100 m a
            // portal appears, and the next one comes past 200 m.
            if (GameControl.instance.meters > nextmeter)
            {
                if(GameControl.instance.ActiveStyle == GameStyle.Cartoon)
                {
                    Instantiate(CartoonPortal, new Vector3(0, UnityEngine.Random.Range(-6.3f, -10.65f), 0), Quaternion.identity);
                }
                else if(GameControl.instance.ActiveStyle == GameStyle.Real)
                {
                    Instantiate(RealPortal, new Vector3(0, UnityEngine.Random.Range(-6.3f, -10.65f), 0), Quaternion.identity);
                }
                else
                {
                    Instantiate(PixelPortal, new Vector3(0, UnityEngine.Random.Range(-6.3f, -10.65f), 0), Quaternion.identity);
                }
                nextmeter += interval;
            }
            if (GameControl.instance.ActiveStyle == GameStyle.Cartoon && PlayerController.instance.Hug >= Constant.MaxHug)
            {
                // Hug is zeroed first, so this block runs once per full meter. Fifteen seconds
                // later, Invoke calls SpawnCartoonPortal by name, so the method name must stay
                // matched.
                PlayerController.instance.Hug = 0;
                GameControl.instance.isCartoonDone = true;
                Instantiate(Superman, new Vector3(0, 0.5f, 0), Quaternion.identity);
                Invoke("SpawnCartoonPortal", 15f);
            }
        }
        else
        {
            // Resetting the mark makes the next run's first portal come at 100 m again.
            nextmeter = 100f;
        }
    }

    void SpawnCartoonPortal()
    {
        Instantiate(CartoonPortal, new Vector3(0, UnityEngine.Random.Range(-6.3f, -10.65f), 0), Quaternion.identity);
    }
}
