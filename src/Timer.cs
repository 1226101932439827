/*
 * Advances currentTime each frame in a coroutine and shows it as a clock label. After 360 seconds
 * it calls the customer controller's EndGame, and EndTimer stops it early.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Timer : SingletonBase<Timer>
{
    public float currentTime;
    private float timerDuration = 60f * 6f; // 6分钟
    private int minu;
    private int hour;
    public TMP_Text timetext;
    private Coroutine timerCoroutine;


    void Start()
    {
        
    }
    

    public void StartTime()
    {
        timerCoroutine = StartCoroutine(StartTimer());
    }

    private IEnumerator StartTimer()
    {
        while (currentTime < timerDuration)
        {
            currentTime += Time.deltaTime;
            // Each 10 seconds is one clock step, shown as its tens digit plus a literal 0. For
            // example, currentTime 75 gives minu 1 and hour (int)(12 + 1.25) = 13, shown as 13:10.
            minu = (int)((currentTime / 10) % 6); 
            hour = (int)(12 + (currentTime / 10) / 6);
            timetext.text = hour.ToString() +":"+ minu.ToString() +0;
            yield return null;
        }
        // 当时间到达6分钟时
        Debug.Log("时间到了！计时10s！");
        CustomerController.Instance.EndGame();
    }

    public void EndTimer()
    {
        StopCoroutine(timerCoroutine);
    }
}
