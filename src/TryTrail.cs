using System.Collections;
using UnityEngine;

/// <summary>
/// Leaves a trail behind the player during a Real run; each piece scrolls away and is removed.
/// </summary>
public class TryTrail : MonoBehaviour
{
    public GameObject Trail;
    public float Interval = 0.05f;
    public float LifeTime = 0.5f;

    public IEnumerator GameStartSpawn()
    {
        while (GameControl.instance.isGameStart && GameControl.instance.ActiveStyle == GameStyle.Real)
        {
            GameObject piece = Instantiate(Trail, transform.position, Quaternion.identity);
            StartCoroutine(RemoveLater(piece));
            yield return new WaitForSeconds(Interval);
        }
    }

    IEnumerator RemoveLater(GameObject piece)
    {
        yield return new WaitForSeconds(LifeTime);
        Destroy(piece);
    }
}
