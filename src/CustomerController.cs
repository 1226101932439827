/*
 * Runs the customer queue: two Character objects, current and next, and two on-screen images take
 * turns walking in, standing and walking out. firstGame starts the first customer; afterwards
 * Update polls movingState, and a finished walk-out that reaches stop rotates next into current
 * and starts the next walk-in. While a customer stands, AnswerQuestion types a reply that
 * SetAnswer built from the request entries. On delivery SetSecondMove grades the offered
 * ingredients against materialDemand, passes the raised flag to GameController for scoring and
 * sends the customer out, and the game ends once the served count reaches the maximum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomerController : SingletonBase<CustomerController>
{

    /// <summary>
    /// Indexed by customerType for sex true (0 to 2) and by customerType plus 3 for sex false (3 to
    /// 5); each entry is read as two sad and two happy variants.
    /// </summary>
    public List<CharacterItem> AllCharacterImage = new List<CharacterItem>();
    public Character nowCharacter;

    public Character nextCharacter;

    public string Answer;
    public questionAnswer questionAnswer;

    //极速出现或退出界面的坐标
    public Vector3 WalkFirst;

    //入场结束点坐标
    public Vector3 WalkCenter;

    //退场结束点坐标
    public Vector3 WalkOut;

    //两个出现或退出的角色图片
    public GameObject nowGameObject;

    public GameObject NextGameObject;

    //是否是完美，好的，坏的，普通的回答
    public bool Perfect;
    /// <summary>
    /// Each CompareNumber call raises exactly one of these four flags, and SetSecondMove clears all
    /// of them after scoring.
    /// </summary>
    public bool Good;
    public bool Bad;
    public bool Normal;

    //打完字的等待时间
    public float typingSpeed = 0.3f;


    //开心心情，生气心情，与略过的角色表情图片
    public Sprite[] emotionPicture;
    public Image emtionMark;


    //此判断用来给女角色循环开心与难过
    public bool type;


    /// <summary>
    /// first is the idle state before the game and after EndGame; stop is a signal that lasts until
    /// the next Update, when SwitchStateForStop brings in the next customer.
    /// </summary>
    public enum moveStates
    {
        first,
        walkingIn,
        stand,
        walkingOut,
        stop
    }

    public moveStates movingState;

    // Start is called before the first frame update
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {
        // Polling here is what advances the queue: the coroutine only sets stop, and the swap
        // happens on the next frame.
        SwitchStateForStop();
    }

    public void firstGame()
    {
        nowCharacter = new Character();
        nextCharacter = new Character();
        SetAnswer();
        SetFirstMove();
        SwitchCharacterImage();

        Timer.Instance.StartTime();
    }

    //角色退场后开始运动逻辑
    public void SwitchStateForStop()
    {
        if (moveStates.stop == movingState)
        {

            //转换现在与下一次角色
            nowCharacter = nextCharacter;
            nextCharacter = new Character();


            //转换角色运动游戏体  
            GameObject temp = nowGameObject;
            nowGameObject = NextGameObject;
            NextGameObject = temp;
            // temp is the image that just walked out; parking it at WalkFirst readies it to be the
            // next arrival.
            temp.transform.localPosition = WalkFirst;


            //设置下一位顾客的答案
            SetAnswer();


            //顾客入场
            SetFirstMove();
            // SetFirstMove has already left the stop state, so this block runs once per departure;
            // the sprite is set after the swap so it lands on the new current image.
            SwitchCharacterImage();
        }
    }

    //根据角色采取相应的图片
    public void SwitchCharacterImage()
    {
        // Sex and type pick the image set: sex true uses sets 0 to 2 and sex false uses 3 to 5, so
        // for example a type 1 customer with sex false gets set 4.
        if (nowCharacter.sex == true)
        {
            if (nowCharacter.customerType == 0)
            {
                nowGameObject.GetComponent<Image>().sprite = RandomSpriteSad(0);
            }

            if (nowCharacter.customerType == 1)
            {
                nowGameObject.GetComponent<Image>().sprite = RandomSpriteSad(1);
            }

            if (nowCharacter.customerType == 2)
            {
                nowGameObject.GetComponent<Image>().sprite = RandomSpriteSad(2);
            }
        }

        if (nowCharacter.sex == false)
        {
            if (nowCharacter.customerType == 0)
            {
                nowGameObject.GetComponent<Image>().sprite = RandomSpriteSad(3);
            }

            if (nowCharacter.customerType == 1)
            {
                nowGameObject.GetComponent<Image>().sprite = RandomSpriteSad(4);
            }

            if (nowCharacter.customerType == 2)
            {
                nowGameObject.GetComponent<Image>().sprite = RandomSpriteSad(5);
            }
        }

    }

    public Sprite RandomSpriteSad(int i)
    {


        // The 50/50 pick is remembered in type so that RandomSpriteHappy later shows the matching
        // happy variant.
        bool isFirstOption = UnityEngine.Random.value > 0.5f;
        if (isFirstOption)
        {
            type = false;
            return AllCharacterImage[i].SadImage1;
        }
        else
        {
            type = true;
            return AllCharacterImage[i].SadImage2;
        }
    }

    //开始第一次移动
    public void SetFirstMove()
    {
        movingState = moveStates.walkingIn;
        StartCoroutine(MoveObjectCoroutine(WalkFirst, WalkCenter));
    }


    public Sprite RandomSpriteHappy(int i)
    {

        // Relies on type from the last RandomSpriteSad call, so the sad image must be chosen first
        // for the same customer.
        if (type==false)
        {
            return AllCharacterImage[i].HappyImage1;
        }
        else
        {
            return AllCharacterImage[i].HappyImage2;
        }
    }

    //切换贴图为开心表情
    public void SwitchCharacterHappyImage()
    {
        if (nowCharacter.sex == true)
        {
            if (nowCharacter.customerType == 0)
            {
                nowGameObject.GetComponent<Image>().sprite = RandomSpriteHappy(0);
            }

            if (nowCharacter.customerType == 1)
            {
                nowGameObject.GetComponent<Image>().sprite = RandomSpriteHappy(1);
            }

            if (nowCharacter.customerType == 2)
            {
                nowGameObject.GetComponent<Image>().sprite = RandomSpriteHappy(2);
            }
        }
        if (nowCharacter.sex == false)
        {
            if (nowCharacter.customerType == 0)
            {
                nowGameObject.GetComponent<Image>().sprite = RandomSpriteHappy(3);
            }

            if (nowCharacter.customerType == 1)
            {
                nowGameObject.GetComponent<Image>().sprite = RandomSpriteHappy(4);
            }

            if (nowCharacter.customerType == 2)
            {
                nowGameObject.GetComponent<Image>().sprite = RandomSpriteHappy(5);
            }
        }
        
    }

    public void SetSecondMove()
    {

        //转为开心图片
        SwitchCharacterHappyImage();

        //当前的顾客归加
        GameController.Instance.customerNowNumber++;


        //比较材料大小并删除上次盘子材料
        CompareNumber(Material.Instance.offermaterial, nowCharacter.materialDemand);
        // The served count is raised before scoring, so the average in CalculateScore already
        // includes this customer and its divisor is at least 1; grading and scoring both run
        // before RemoveAllForOver.
        GameController.Instance.CalculateScore(Perfect, Good, Bad, Normal);
        Material.Instance.RemoveAllForOver();

        Perfect = false;
        Good = false;
        Bad = false;
        Normal = false;


        //文字消失
        GameController.Instance.dialogTextBackground.color = new Color(GameController.Instance.dialogTextBackground.color.r, GameController.Instance.dialogTextBackground.color.g, GameController.Instance.dialogTextBackground.color.b, 0);

        // The text must be emptied because TypeText appends the next reply to it letter by letter.
        GameController.Instance.dialogText.text = string.Empty;

        ClearEmotion();
        //退场
        movingState = moveStates.walkingOut;
        StartCoroutine(MoveObjectCoroutine(WalkCenter, WalkOut));
    }



    public void SetAnswer()
    {
        string answer1 = null;
        string answer2 = null;
        string answer3 = null;
        string answer4 = null;
        string answer5 = null;
        // Entries 0 to 4 each add one random line from the matching bank when the entry is set and
        // the bank exists; entry 5 adds no line.
        if (nowCharacter.hasEntry[0] == true && this.questionAnswer.entry1Answerbank != null)
        {
            // Random.Range with ints excludes the upper bound, so the index stays inside the bank.
            int randomValue = UnityEngine.Random.Range(0, this.questionAnswer.entry1Answerbank.Length);
            answer1 = this.questionAnswer.entry1Answerbank[randomValue];
        }
        if (nowCharacter.hasEntry[1] == true && this.questionAnswer.entry2Answerbank != null)
        {
            int randomValue = UnityEngine.Random.Range(0, this.questionAnswer.entry2Answerbank.Length);
            answer2 = this.questionAnswer.entry2Answerbank[randomValue];
        }
        if (nowCharacter.hasEntry[2] == true && this.questionAnswer.entry3Answerbank != null)
        {
            int randomValue = UnityEngine.Random.Range(0, this.questionAnswer.entry3Answerbank.Length);
            answer3 = this.questionAnswer.entry3Answerbank[randomValue];
        }
        if (nowCharacter.hasEntry[3] == true && this.questionAnswer.entry4Answerbank != null)
        {
            int randomValue = UnityEngine.Random.Range(0, this.questionAnswer.entry4Answerbank.Length);
            answer4 = this.questionAnswer.entry4Answerbank[randomValue];
        }
        if (nowCharacter.hasEntry[4] == true && this.questionAnswer.entry5Answerbank != null)
        {
            int randomValue = UnityEngine.Random.Range(0, this.questionAnswer.entry5Answerbank.Length);
            answer5 = this.questionAnswer.entry5Answerbank[randomValue];
        }

        List<string> answerBankList = new List<string>();
        if (answer1 != null)
        {
            answerBankList.Add(answer1);
        }
        if (answer2 != null)
        {
            answerBankList.Add(answer2);
        }
        if (answer3 != null)
        {
            answerBankList.Add(answer3);
        }
        if (answer4 != null)
        {
            answerBankList.Add(answer4);
        }
        if (answer5 != null)
        {
            answerBankList.Add(answer5);
        }
        // Example: with entries 0 and 3 set, two lines are joined by a comma in random order, so
        // the entry 3 line may come first.
        Answer=ShuffleAndCombine(answerBankList);
    }

    // 打乱字符串列表并以逗号拼接返回
    private string ShuffleAndCombine(List<string> strings)
    {
        // Each position swaps with a random index anywhere in the list; the caller's list is
        // reordered in place.
        for (int i = 0; i < strings.Count; i++)
        {
            string temp = strings[i];
            int randomIndex = UnityEngine.Random.Range(0, strings.Count);
            strings[i] = strings[randomIndex];
            strings[randomIndex] = temp;
        }

        return string.Join(",", strings);
    }
    

    /// <summary>
    /// Grades a delivery by raising one flag and returning; offer and demand are read as five
    /// ingredient slots indexed alike.
    /// </summary>
    public void CompareNumber(int[] offer, int[] demand)
    {
        bool hasOffer=false;
        for (int i = 0; i < 5; i++)
        {
            // Thanks to the break, hasOffer ends true as soon as any slot is non-zero.
            hasOffer = offer[i] != 0;
            if (hasOffer != false)
            {
                break; 
            }
        }

        if (hasOffer==false)
        {
            Normal = true;
            return;
        }

        // demand[4] is at most 1, since FormulaGenerate adds to slot 4 only for entry 5; when it
        // is set, slot 4 alone with the other slots empty is Perfect and anything else is Bad.
        if (demand[4] == 1)
        {
            if (offer[4] == 1 && offer[1] == 0 && offer[2] == 0 && offer[3] == 0 && offer[0] == 0)
            {

                Perfect = true;
                
            }
            else
            {

                Bad = true;
            }
            return;
        }

        
        //暂时所有情况默认为用户要求时为奶油，用户不要求时为3，4
        for (int i=0;i<4;i++) 
        {
            // Slots 0 to 3 are checked in order and the first mismatch decides; slot 4 is not
            // compared here. Example: demand [2,0,1,0,0] with offer [1,0,1,0,0] stops at slot 0
            // and is Good, while offer [2,1,1,0,0] reaches slot 1, where an unrequested ingredient
            // makes it Bad.
            if (offer[i] != demand[i]) 
            {
                //通用情况
                if (demand[i] == 0 && offer[i]!=0)
                {
                    Bad =true;
                    return;
                }


                if (demand[i]>offer[i])
                {
                    Good=true;
                    return;
                }

                if (demand[i] < offer[i])
                {
                    Bad=true;
                    return;
                }
            }
        }
        // Reached only when slots 0 to 3 all match.
        Perfect= true;
        return;
    }


    public void AnswerQuestion()
    {
        //播放顾客回答声音
        if (nowCharacter.sex == true)
        {
            FMODUnity.RuntimeManager.PlayOneShot("event:/Human Voices/MaleWorkerUpset");
        }

        if (nowCharacter.sex == false) 
        {
            FMODUnity.RuntimeManager.PlayOneShot("event:/Human Voices/WomenUpset");
        }

        //文字越来越清晰
        GameController.Instance.dialogTextBackground.color = new Color(GameController.Instance.dialogTextBackground.color.r, GameController.Instance.dialogTextBackground.color.g, GameController.Instance.dialogTextBackground.color.b,230);

        //废除三个按钮
        ActiveButton.Instance.DeactivateAllButton();
        // Buttons stay disabled while the reply types; TypeText turns them back on when it
        // finishes.
        StartCoroutine(TypeText(Answer));
    }

    private IEnumerator TypeText(string fullText)
    {
        foreach (char letter in fullText.ToCharArray())
        {
            FMODUnity.RuntimeManager.PlayOneShot("event:/FX/Dialog");
            GameController.Instance.dialogText.text += letter.ToString();
            // Each letter adds typingSpeed seconds, so a 10-character reply at 0.3 takes about 3
            // seconds.
            yield return new WaitForSeconds(typingSpeed);
        }

        ActiveButton.Instance.ActivateAllButton();
        // The question button is disabled after ActivateAllButton, so it stays off once the reply
        // has been shown.
        GameController.Instance.question.interactable = false;


    }

    //为两个盘子都添加上移动方法
    private IEnumerator MoveObjectCoroutine(Vector3 start, Vector3 end)
    {
        float totalTime = 0.3f;
        Vector3 velocity = Vector3.zero;

        // totalTime is SmoothDamp's smooth time, roughly how long the approach takes; the loop
        // exits within 0.1 units of end because the easing only closes in gradually.
        while (Vector3.Distance(nowGameObject.transform.localPosition, end) > 0.1f)
        {
            nowGameObject.transform.localPosition = Vector3.SmoothDamp(nowGameObject.transform.localPosition, end, ref velocity, totalTime);
            yield return null;
        }


        // What happens on arrival depends on which walk this was: a walk-in enables the buttons,
        // shows the mood and moves to stand.
        if (movingState == moveStates.walkingIn)
        {
            ActiveButton.Instance.ActivateAllButton();

            SwitchEmotion();
            movingState = moveStates.stand;
        }

        if (movingState == moveStates.walkingOut)
        {
            // When the last customer has left, EndGame runs and stop is never set, so no new
            // customer is brought in.
            if (GameController.Instance.customerNowNumber == GameController.Instance.customerMaxNumber)
            {
                EndGame();
                yield break;
            }

            movingState = moveStates.stop;
        }

    }

    //结束游戏程序
    public void EndGame()
    {
        movingState = moveStates.first;
        Timer.Instance.EndTimer();
        UIManager.Instance.UIPanelList[PanelType.winGame].OpenPanel();
    }

    public void SwitchEmotion()
    {
        FMODUnity.RuntimeManager.PlayOneShot("event:/ObjectsSound/EmoinShow");

        // Raising alpha shows the mark; sprite index 0 is happy, 1 is low and 2 is worst.
        emtionMark.color = new Color(emtionMark.color.r, emtionMark.color.g, emtionMark.color.b, 255);
        if (nowCharacter.emotionValue == emotionValues.happy)
        {
            emtionMark.sprite = emotionPicture[0];
        }

        if (nowCharacter.emotionValue == emotionValues.low)
        {
            emtionMark.sprite = emotionPicture[1];
        }
        if (nowCharacter.emotionValue== emotionValues.worst)
        {
            emtionMark.sprite = emotionPicture[2];
        }
    }

    public void ClearEmotion()
    {
        emtionMark.color = new Color(emtionMark.color.r, emtionMark.color.g, emtionMark.color.b, 0);
    }
}
