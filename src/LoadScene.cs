/*
 * Polls every frame until Unity's splash screen has finished, then starts loading the scene at
 * build index 1 asynchronously.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{   
    private void Awake()
    {
        StartCoroutine(Loading());
    }

    IEnumerator Loading()
    {
        while (!SplashScreen.isFinished)
        {
            yield return null;
        }

        SceneManager.LoadSceneAsync(1);
    }

    


}
