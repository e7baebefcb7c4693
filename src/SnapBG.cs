using UnityEngine;

public class SnapBG : MonoBehaviour
{
    //length of the picture
    public float length = 12;

    private void Update()
    {
        // Jumps back by two picture lengths (24 with the default 12) once past length, so two
        // stacked copies tile endlessly.
        if (transform.position.y > length)
        {
            //Reposition if it is o far
            RepositionBackground();
        }
    }
    private void RepositionBackground()
    {
        //Vertically reposition
        Vector3 offset = new Vector3(0f, length * 2f, 0f);

        transform.position = transform.position - offset;
    }
}
