/*
 * Holds the score and coin labels behind the static scoreProcScr, which other scripts use to read
 * and write the coin total as text; UpdateScore writes the plate score as digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreProcessor : MonoBehaviour
{

    public static ScoreProcessor scoreProcScr;


    public Text score;
    public Text coins;



    public GameObject platesProc;
    public GameObject coinsProc;
    public float levelUpCount;


    private void Awake()
    {
        scoreProcScr = this;
    }


    public void UpdateScore(long platesScore)
    {
        score.text = platesScore.ToString();

    }



}
