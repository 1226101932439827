/*
 * Handles a click on the coffee pot: once the cup is active it disables five buttons and, if the
 * cup has no label and no coffee yet, shows the coffee mark and marks the cup as poured, which
 * unlocks the cup's label and delivery clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoffeePot : MonoBehaviour
{
    public GameObject coffecup;
    public Button button0;
    public Button button1;
    public Button button2;
    public Button button3;
    public Button button4;
    void Start()
    {

    }

    void Update()
    {
        
    }

    //点击咖啡壶后调用
    public void PotOnClick()
    {

        //如果杯子未激活，点击不做反应
        if (coffecup.activeSelf==false)
        {
            return;
        } 


        //如果杯子已经激活，点击开始执行
        if (coffecup.activeSelf==true) 
        {
            //关闭咖啡壶的所有按钮
            StopButton();

            //如果还没贴纸，倒出了咖啡
           if (CoffeCup.Instance.clicktimes == 0)
           {
                // A second pour, or a pour after labelling, only logs a message; the buttons are
                // disabled in every case.
                if (CoffeCup.Instance.ispoured == false)
                {
                    Debug.Log("倒出咖啡了");
                    FMODUnity.RuntimeManager.PlayOneShot("event:/ObjectsSound/PourCoffeIntoCup");
                    CoffeCup.Instance.CoffeeMark.SetActive(true);
                    CoffeCup.Instance.PourCoffee();
                }
                else
                {
                    Debug.Log("咖啡倒满了");
                }
           }
            else
            {
                Debug.Log("已经贴上贴纸了");
            }

        }
    }

    private void StopButton()
    {
        
        button0.interactable = false;
        button1.interactable = false;
        button2.interactable = false;
        button3.interactable = false;
        button4.interactable = false;
    }
}
