/*
 * Spawns obstacles for the active style. Spawn picks the Classic, Cartoon or Pixel array and
 * starts one loop per ObstacleObject; Pixel also starts the demon loop. Each loop rolls
 * obj.RNGTest, spawns one prefab under Container and waits obj.SpawnTime. A loop ends when the run
 * stops, the style changes or the speed is zero. Grid maps lane numbers to x positions.
 */
using System;
using UnityEngine;

public class Grid
{
    public int GridNo;
    public float pos;

    /// <summary>
    /// Lanes 1 to 5 sit 1.124 apart, centred on 0: lane 1 is -2.248 and lane 4 is 1.124. Any other
    /// number leaves pos at 0, the same as lane 3.
    /// </summary>
    public Grid(int x)
    {
        GridNo = x;

        if (GridNo == 1)
        {
            pos = -2.248f;
        }
        else if (GridNo == 2)
        {
            pos = -1.124f;
        }
        else if (GridNo == 3)
        {
            pos = 0;
        }
        else if (GridNo == 4)
        {
            pos = 1.124f;
        }
        else if (GridNo == 5)
        {
            pos = 2.248f;
        }
    }
}

public class NewSpawnWave : MonoBehaviour
{

    public GameObject Container;
    public ObstacleObject[] Classic;
    public ObstacleObject[] Cartoon;
    public ObstacleObject[] Pixel;
    public GameObject Demon;

    private bool isStarted = false;

    IStyleable style;
    private void Awake()
    {
    }
    private void Update()
    {
    }
    public void Spawn()
    {
        if(GameControl.instance.ActiveStyle == GameStyle.Real)
        {
            SpawnAStyle(Classic);
        }
        else if (GameControl.instance.ActiveStyle == GameStyle.Cartoon)
        {
            SpawnAStyle(Cartoon);
        }
        else if (GameControl.instance.ActiveStyle == GameStyle.Pixel)
        {
            SpawnAStyle(Pixel);
            StartCoroutine(SpawnDemon());
        }
    }

    private void SpawnAStyle(ObstacleObject[] style)
    {
        foreach(ObstacleObject item in style)
        {
            StartCoroutine(SpawnAnObject(item));
        }
    }
    private System.Collections.IEnumerator SpawnAnObject(ObstacleObject obj)
    {
            while (GameControl.instance.isGameStart && 
                GameControl.instance.ActiveStyle == obj.style)
            {
                if (obj.RNGTest())
                {
                    StartCoroutine(SpawnOneObject(obj));
                    // Zero speed ends the loop even while isGameStart and the style still match.
                    if (GameControl.instance.scrollspeed == 0)
                    {
                        break;
                    }
                    yield return new WaitForSeconds(obj.SpawnTime());
                }
                else
                {
                    if (GameControl.instance.scrollspeed == 0)
                    {
                        break;
                    }
                    yield return new WaitForSeconds(obj.SpawnTime());
                }

            }
    }
    private System.Collections.IEnumerator SpawnOneObject(ObstacleObject spawn)
    {

            // x comes from the entry's Pos, and y is random between -10.65 and -6.3. One prefab
            // from the entry's array is picked at random.
            Vector3 pos = new Vector3(spawn.Pos(), UnityEngine.Random.Range(-6.3f, -10.65f), 0);

            GameObject obj = Instantiate(spawn.prefab[UnityEngine.Random.Range(0, spawn.prefab.Length)], pos, Quaternion.identity);
            obj.transform.SetParent(Container.transform);

            // Two frames pass before the OverLapCheck flag is read, and the new object is removed
            // if the flag is set. The null test covers an object destroyed during those frames.
            yield return null;
            yield return null;

            OverLapCheck(obj);
    }
    private void OverLapCheck(GameObject obj)
    {
            if (obj != null)
            {
                if (obj.GetComponent<OverLapCheck>().isOverlap)
                {
                    Destroy(obj);
                }
            }
    }

    private System.Collections.IEnumerator SpawnDemon()
    {
        while(GameControl.instance.isGameStart && GameControl.instance.ActiveStyle == GameStyle.Pixel)
        {
            if (Demon.activeInHierarchy == false)
            {
                // The style is checked again after the 4 second wait because it may have changed
                // meanwhile; the demon is activated only in Pixel.
                yield return new WaitForSeconds(4f);
                if(GameControl.instance.ActiveStyle == GameStyle.Pixel)
                {
                    Demon.SetActive(true);
                }
            }
            else
            {
                yield return new WaitForSeconds(4f);
            }
        }
    }
}
