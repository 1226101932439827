/*
 * Holds the run's customer count, the dialog widgets and the score. CustomerController raises
 * customerNowNumber and calls CalculateScore once per delivery with one grade flag set, and the
 * score bar and text show the average points per customer served.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameController : SingletonBase<GameController>
{
    //由随机数产生角色下标，且每次游戏是随机的，所以数组可选角色数自由产生
    [NonSerialized]
    public int customerMaxNumber;

    /// <summary>
    /// Raised by SetSecondMove before scoring, and compared with customerMaxNumber after each
    /// walk-out to decide when the game ends.
    /// </summary>
    public int customerNowNumber;

    public Image dialogTextBackground;
    public TMP_Text dialogText;


    //分数
    public float TotalScore;
    public Slider scoreBar;

    public TMP_Text scoreNum;

    //特殊次数
    public int PerfectNum;
    public int BadNum;

    public Button question;
    // Start is called before the first frame update
    void Start()
    {
        System.Random rd = new System.Random();
        // System.Random.Next excludes its upper bound, so each run serves 20 to 24 customers.
        customerMaxNumber = rd.Next(20, 25);
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(TotalScore);
    }

    public void CalculateScore(bool Perfect, bool Good, bool Bad, bool Normal)
    {
        // Points per grade: Perfect 1, Good 0.3, Normal 0 and Bad minus 0.5; Perfect and Bad also
        // raise their counters.
        if (Perfect == true)
        {

            if (CustomerController.Instance.nowCharacter.sex==true)
            {
                Debug.Log("播放满意男音效");
                FMODUnity.RuntimeManager.PlayOneShot("event:/Human Voices/ManSatisfied");
            }
            else if(CustomerController.Instance.nowCharacter.sex==false)
            {
                Debug.Log("播放满意女音效");
                FMODUnity.RuntimeManager.PlayOneShot("event:/Human Voices/WomenSatisfied");
            }

            else
            {
                Debug.Log("无性别");
            }


            FMODUnity.RuntimeManager.PlayOneShot("event:/FX/Perfect");
            PerfectNum++;
            TotalScore += 1;
        }

        if (Good == true)
        {
            FMODUnity.RuntimeManager.PlayOneShot("event:/ObjectsSound/GiveCoffee");

            FMODUnity.RuntimeManager.PlayOneShot("event:/FX/Good");

            

            TotalScore += 0.3f;
        }

        if (Bad == true)
        {
            FMODUnity.RuntimeManager.PlayOneShot("event:/ObjectsSound/GiveCoffee");
            FMODUnity.RuntimeManager.PlayOneShot("event:/FX/Wrong");
            if (CustomerController.Instance.nowCharacter.sex == true)
            {

                //播放顾客回答声音
                FMODUnity.RuntimeManager.PlayOneShot("event:/Human Voices/MaleWorkerUpset");
            }
            if (CustomerController.Instance.nowCharacter.sex == false)
            {

                //播放顾客回答声音
                FMODUnity.RuntimeManager.PlayOneShot("event:/Human Voices/WomenUpset");
            }


                TotalScore -= 0.5f;
            BadNum++;

        }
        if (Normal == true)
        {
            FMODUnity.RuntimeManager.PlayOneShot("event:/ObjectsSound/GiveCoffee");


            TotalScore += 0;
        }

        // Average points per served customer: a Perfect and a Good over two customers give 1.3 / 2
        // = 0.65, shown as 65%, while a lone Bad gives -0.5 and text of -50%.
        float curTotalScore = TotalScore / customerNowNumber;
        scoreBar.value = curTotalScore;

        scoreNum.text = (curTotalScore * 100).ToString("0") + "%";
    }
}
