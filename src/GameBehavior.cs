/*
 * Runs the serving loop over the generator's customers. Each frame it calls in the customer at
 * index, enables buttons and shows its emotion once it stands, and after Deliver sends it out,
 * advances index and resets the UI. Button handlers type the answer text letter by letter.
 * Separate methods grade an offer against a demand and fold that grade into a running average
 * shown on a slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GameBehavior : MonoBehaviour
{
    public CustomerGenerator customerGenerator;
    public EmotionShower emotionShower;
    public TMP_Text dialogText;
    public RawImage dialogTextBackground;
    public CustomerBehavior presentCB;
    public ButtonState buttons;
    public Button Butt;

    public Slider scoreBar;
    public TMP_Text scroe;

    //当前顾客的数据
    public string presentQuesion1Answer;

    public AddMaterial playerAction;
    public AddMaterial addMaterial;
    public coffecup coffecup;

    //游戏总数据
    public int index;

    public float TotalScore;

    //材料更改标志
    public bool canUse;

    //比较结果

    public bool Perfect = false;
    public bool Good = false;
    public bool Bad = false;

    public float typingSpeed = 0.3f;

    public void Start()
    {
        index = 0;
    }

    void Update()
    {
        // Wrapping to 0 here, before the array is indexed below, keeps index inside the array.
        if (index == customerGenerator.customerNum)
        {
            GameEnd();
            // 结束游戏，index超出当前顾客总数后重新从头开始
            index = 0;
        }

        // The stop check comes before the walkingOut check, so after index advances, the next
        // frame swaps presentCB to the next waiting customer and the walkingOut branch fires once
        // per customer.
        if (customerGenerator.customers[index] != null &&
            customerGenerator.customers[index].GetComponent<CustomerBehavior>().movingState == CustomerBehavior.moveStates.stop)
        {
            presentCB = customerGenerator.customers[index].GetComponent<CustomerBehavior>();
            presentQuesion1Answer = presentCB.question1Answer;
            presentCB.movingState = CustomerBehavior.moveStates.walkingIn;
        }

        

        if (presentCB.movingState == CustomerBehavior.moveStates.stand)
        {
            // Buttons are activated only while Butt shows disabled, not on every frame the
            // customer stands.
            if(Butt.interactable==false) { buttons.ActivateAllButton(); } 
            emotionShower.ChangeEmotion((int)presentCB.emotionValue);
        }

        if (customerGenerator.customers[index] != null && presentCB.movingState == CustomerBehavior.moveStates.walkingOut)
        {
            index = index + 1;
            buttons.DeactivateAllButton();
            // Alpha 0 hides the dialog box between customers, and AnswerQuestion1 raises it again.
            dialogTextBackground.color=new Color(dialogTextBackground.color.r, dialogTextBackground.color.g, dialogTextBackground.color.b, 0);
            playerAction.Complete();
            emotionShower.ClearEmotion();
        }
    }

    public void Deliver()
    {
        presentCB.movingState = CustomerBehavior.moveStates.walkingOut;
        dialogText.text = string.Empty;
    }

    public void CompareNumberStrings(int[] offer, int[] demand)
    {
        // Slot 4 is a latte flag and decides alone; otherwise the first mismatch in slots 0 to 3
        // decides. Only one flag is set true and none is cleared. Example: demand {2,0,1,0,0} and
        // offer {1,0,1,0,0} differ at slot 0, both nonzero, demand larger, so Good.
        if (demand[4]==1)
        {
            if (offer[4]==1)
            {
                //给出订单是加拿铁
                Good = true;
                return;
                //(完全正确) 给予good!
            }
            else
            {
                //给出订单是不加拿铁
                Bad = true;
                return;
                //(不正确) 给予bad!
            }
        }

        for (int i = 0; i < 4; i++)
        {
            if (offer[i] != demand[i])
            {
                // An ingredient present in one array and absent in the other is Bad whatever the
                // amounts.
                if ((demand[i] != 0 && offer[i] == 0) || (demand[i] == 0 && offer[i] != 0))
                {
                    // 原料缺失 添加有误，给予bad
                    Bad = true;
                    return;
                }
                if (demand[i] > offer[i])
                {
                    Good = true;
                    return;//(需求量比原料多，Good)
                }
                if (demand[i] < offer[i])
                {
                    Bad = true;
                    return;//(需求量小于原料，Bad)
                }
            }
        }

        //全部一致，直接完美！
        Perfect = true;
    }

    public void AnswerQuestion1()
    {
        dialogTextBackground.color=new Color(dialogTextBackground.color.r, dialogTextBackground.color.g, dialogTextBackground.color.b, 255);
        StartCoroutine(TypeText(presentQuesion1Answer));
    }

    /// <summary>
    /// Counts each digit character, so "0231" gives one each of '0', '2', '3' and '1'; non-digits
    /// are logged and skipped.
    /// </summary>
    private Dictionary<char, int> GetNumberCounts(string numberString)
    {
        Dictionary<char, int> numberCounts = new Dictionary<char, int>();

        foreach (char c in numberString)
        {
            if (char.IsDigit(c))
            {
                if (numberCounts.ContainsKey(c))
                {
                    numberCounts[c]++;
                }
                else
                {
                    numberCounts.Add(c, 1);
                }
            }
            else
            {
                Debug.LogError("发现非数字字符: " + c);
            }
        }

        return numberCounts;
    }

    //配方评分系统
    public float CalculateScore(bool Perfect, bool Good, bool Bad, int num)
    {
        // The parameters shadow the fields, and each true flag applies on its own, so Perfect and
        // Good together add 1.3.
        if (Perfect == true)
        {
            TotalScore = TotalScore + 1;
        }

        if (Good == true)
        {
            TotalScore = TotalScore + 0.3f;
        }

        if (Bad == true)
        {
            TotalScore = TotalScore - 0.5f;
        }

        // The score is averaged per customer: 1.3 with num 3 gives about 0.43, and num 0 makes the
        // float division give infinity or NaN.
        scoreBar.value = TotalScore / num;

        return TotalScore / num;//返回分数
    }



    /// <summary>
    /// Appends one character every typingSpeed seconds without clearing first; Deliver clears the
    /// text.
    /// </summary>
    private IEnumerator TypeText(string fullText)
    {
        foreach (char v in fullText.ToCharArray())
        {
            dialogText.text += v;
            yield return new WaitForSeconds(typingSpeed);
        }
    }

    public void GameEnd()
    {
        Debug.Log("游戏结束，顾客人数为：" + customerGenerator.customerNum);
    }

}
