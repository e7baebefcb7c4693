/*
 * Animates a loading ellipsis on the attached Text, stepping through one, two and three dots every
 * half second, so a full cycle takes 1.5 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DotDotDot : MonoBehaviour
{
    public Text text;
    string one = ".";
    string two = ". .";
    string three = ". . .";
    private void Awake()
    {
        // Replaces any Text reference assigned in the Inspector.
        text = GetComponent<Text>();
        StartCoroutine(Doting());
    }

    IEnumerator Doting()
    {   
        while (true)
        {
            text.text = one;
            yield return new WaitForSeconds(0.5f);
            text.text = two;
            yield return new WaitForSeconds(0.5f);
            text.text = three;
            yield return new WaitForSeconds(0.5f);
        }
        

    }
}
