/*
 * Shows score and best score as text on two TextMesh labels; other code reaches it through obj
 * once Start has run.
 */
using UnityEngine;

public class UIUpdater : MonoBehaviour
{
    public TextMesh score;
    public TextMesh bestscore;
    public static UIUpdater obj;

    void Start()
    {
        // obj stays null until Start runs, and each later instance replaces it.
        obj = this;

    }

    public void UpdateScore(float sc)
    {

        score.text = sc.ToString();

    }

    public void UpdateBestScore(float sc)
    {

        bestscore.text = sc.ToString();

    }



       
    // Update is called once per frame
    void Update()
    {

    }
}
