using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the points won at the place they were won; the text rises and goes after a moment.
/// </summary>
public class PopUpScoreController : MonoBehaviour
{
    public static PopUpScoreController instance;

    public GameObject PopUpText;
    public float RiseSpeed = 1f;
    public float LifeTime = 0.8f;

    private void Awake()
    {
        instance = this;
    }

    public void PopUp(Vector3 position, string text)
    {
        GameObject popUp = Instantiate(PopUpText, position, Quaternion.identity);
        popUp.GetComponent<Text>().text = text;
        StartCoroutine(Rise(popUp));
    }

    IEnumerator Rise(GameObject popUp)
    {
        for (float timer = 0; timer < LifeTime; timer += Time.deltaTime)
        {
            popUp.transform.position += new Vector3(0, RiseSpeed * Time.deltaTime, 0);
            yield return null;
        }
        Destroy(popUp);
    }
}
