/*
 * Saves and loads the best distance, the best score and the three first-time tutor flags as JSON
 * in a file under Application.persistentDataPath. Save copies them from GameControl.instance and
 * Load copies them back.
 */
using UnityEngine;

using System.IO;

[System.Serializable]
class Data
{
    public float BestMeter;
    public bool FirstTimeCartoon;
    public bool FirstTimePixel;
    public bool FirstTimeClassic;
    public float BestScore;

    /// <summary>
    /// The argument order is meter, cartoon, pixel, score, classic, which differs from the field
    /// order; Save passes them in this order.
    /// </summary>
    public Data(float meter, bool cartoon, bool pixel, float score, bool classic)
    {
        BestMeter = meter;
        FirstTimeCartoon = cartoon;
        FirstTimePixel = pixel;
        BestScore = score;
        FirstTimeClassic = classic;
    }
}
public class RecordControl : MonoBehaviour
{
    public void Save()
    {
        Data data = new Data(GameControl.instance.BestMeters, GameControl.instance.isFirstTimeCartoon, 
            GameControl.instance.isFirstTimePixel, GameControl.instance.BestScore, GameControl.instance.isFirstTimeClassic);

        File.WriteAllText(Application.persistentDataPath + "/Dataaaaa.dat", JsonUtility.ToJson(data));
    }

    public void Load()
    {
        // With no file, bad JSON or a null result, GameControl keeps its own defaults: zero bests
        // and all first-time flags true.
        if (File.Exists(Application.persistentDataPath + "/Dataaaaa.dat"))
        {
            Data data;
            try
            {
                data = JsonUtility.FromJson<Data>(File.ReadAllText(Application.persistentDataPath + "/Dataaaaa.dat"));
            }
            catch (System.ArgumentException)
            {
                return;
            }
            if (data == null)
            {
                return;
            }

            GameControl.instance.BestMeters = data.BestMeter;
            GameControl.instance.isFirstTimeCartoon = data.FirstTimeCartoon;
            GameControl.instance.isFirstTimePixel = data.FirstTimePixel;
            GameControl.instance.BestScore = data.BestScore;
            GameControl.instance.isFirstTimeClassic = data.FirstTimeClassic;
        }
    }
}
