/*
 * Drives one customer. On Start it randomly sets condition flags by customer type, then derives
 * from those flags a shuffled answer text, an emotion level and a digit string of required
 * materials. Each frame Move advances a state machine. Another component switches stop to
 * walkingIn, Move eases the customer to stopPoint and sets stand, then another component sets
 * walkingOut, and Move walks the customer at constant speed to walkOutPoint and destroys the
 * object there. The three steps at the end of Init all read the flags, so they run only after the
 * flags are set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CustomerBehavior : MonoBehaviour
{
    //---------------------------------------
    public enum emotionValues
    {
        /// <summary>
        /// Integer values 0 to 3 in this order are the indexes that EmotionShower.ChangeEmotion
        /// maps to colors.
        /// </summary>
        happy,
        regular,
        low,
        worst
    }
    public emotionValues emotionValue;
    #region public
    /// <summary>
    /// FormulaGenerate appends to this field and never resets it, so each call adds more digits.
    /// </summary>
    public string materialDemand;
    //枚举类型，表示客人的移动状态
    public enum moveStates {  
        walkingIn,
        stand,
        walkingOut,
        stop,
    }

    /// <summary>
    /// Move does not move the customer in stop or stand, so it waits in place until another
    /// component sets walkingIn.
    /// </summary>
    public moveStates movingState = moveStates.stop;
    public GameBehavior gameBehavior;
    //---------------------------------------
    
    //以下为代码

    [Header("引用")]
    public AnswerBank answerBank; 

    //数据部分
    //---------------------------------------
    //客人进门后停在哪里
    public Transform stopPoint;
    //客人走出商店的信标
    public Transform walkOutPoint;
    //客人类型
    [Header("属性")][Space]
    [Tooltip("0为上班族，1为学生，2为老人")]
    public int customerType;
    [Tooltip("0为女，1为男")]
    public int sex;

    //词条数据
    [Header("词条")][Space]
    [Tooltip("抑郁")]
    public bool hasEntry1;
    [Tooltip("低落")]
    public bool hasEntry2;
    [Tooltip("无动力")]
    public bool hasEntry3;
    [Tooltip("身体伤痛")]
    public bool hasEntry4;
    [Tooltip("失恋")]
    public bool hasEntry5;
    [Tooltip("正常")]
    public bool hasEntry6;
    //答案数据
    [Space]
    public string question1Answer;
    public string question2Answer;
    //---------------------------------------

    //移动部分
    //---------------------------------------
    //速度向量
    public Vector2 velocity;
    //smoothTime，越小越灵敏, 在面板调整

    public float smoothTime = 1;
    //向前走最大速度
    public float maxSpeed;
    //最后离开的最大速度
    public float walkOutSpeed;

    void Start()
    {
        Init();
    }

    private void Update()
    {
        Move();
    }

    //移动逻辑
    public void Move()
    {
        //第一段，向前走
        if (movingState == moveStates.walkingIn)
        {
            // SmoothDamp slows the customer as it nears stopPoint and caps speed at maxSpeed, and
            // velocity carries from frame to frame through ref.
            transform.position = Vector2.SmoothDamp(transform.position, stopPoint.position, ref velocity,
                smoothTime, maxSpeed, Time.deltaTime);
            //如果到了停止点，就改为stand
            if ((transform.position - stopPoint.position).magnitude <= 0.1f)
            {
                // Within 0.1 units the customer counts as arrived, and GameBehavior watches for
                // stand to enable the buttons.
                movingState = moveStates.stand;
                // Clearing velocity keeps this leftover value out of any later SmoothDamp call.
                velocity = Vector2.zero;
            } 
        }

        // Constant-speed walk out toward walkOutPoint; the last step stops on it.
        if (movingState == moveStates.walkingOut)
        {
            //第三段走出店外
            transform.position = Vector3.MoveTowards(transform.position, walkOutPoint.position,
                                                         Time.deltaTime * walkOutSpeed);
        }

        //当到了walkOutPoint，删除物体
        if (transform.position == walkOutPoint.position)
        {
            // This check runs every frame in any state. MoveTowards lands exactly on its target,
            // so exact equality is reached at the end of walkingOut.
            Destroy(gameObject);
        }
    }
    //随机使人拥有词条
    public void Init()
    {
        //上班族
        if (customerType == 0)
        {
            // Office worker: conditions 1 and 2 are never both true, and conditions 5 and 6 are
            // not touched.
            hasEntry1 = RandomBool(0.5f);
            if (hasEntry1)
            {
                hasEntry2 = false;
                hasEntry3 = RandomBool(0.5f);
                hasEntry4 = RandomBool(0.5f);
            }
            else
            {
                hasEntry2 = RandomBool(0.5f);
                hasEntry3 = RandomBool(0.5f);
                hasEntry4 = RandomBool(0.5f);
            }
        }

        //学生
        if (customerType == 1)
        {
            // Student: RandomBool(0.8f) is true about 20% of the time, and condition 2 is always
            // the opposite of condition 1.
            hasEntry6 = RandomBool(0.8f);
            hasEntry1 = RandomBool(0.5f);
            if (hasEntry1)
            {
                hasEntry2 = false;
                hasEntry3 = RandomBool(0.5f);
                hasEntry4 = RandomBool(0.5f);
                hasEntry5 = RandomBool(0.5f);
            }
            else
            {
                hasEntry2 = true;
                hasEntry3 = RandomBool(0.5f);
                hasEntry4 = RandomBool(0.5f);
                hasEntry5 = RandomBool(0.5f);
            }
        }
        //老人
        if (customerType == 2)
        {
            // Elderly: the split matches students, but conditions 3 and 5 keep their Inspector
            // values.
            hasEntry6 = RandomBool(0.8f);
            hasEntry1 = RandomBool(0.5f);
            if (hasEntry1)
            {
                hasEntry2 = false;
                hasEntry4 = RandomBool(0.5f);
            }
            else
            {
                hasEntry2 = true;
                hasEntry4 = RandomBool(0.5f);
            }
        }

        // A customerType other than 0, 1 or 2 skips every branch above, so these steps run on the
        // Inspector flags.
        PickQuestion();
        EmotionChange();
        FormulaGenerate();
    }

    public void PickQuestion()
    {
        string entry1Answer = null, entry2Answer = null, entry3Answer = null, entry4Answer = null, entry5Answer = null;

        // Each set flag with a non-null bank adds one random line. The integer Random.Range
        // excludes its upper bound, so the index stays below Length.
        if (hasEntry1 && answerBank.entry1Answerbank != null)
        {
            int pickedQuestion = Random.Range(0, answerBank.entry1Answerbank.Length);
            entry1Answer = answerBank.entry1Answerbank[pickedQuestion];
        }

        if (hasEntry2 && answerBank.entry2Answerbank != null)
        {
            int pickedQuestion = Random.Range(0, answerBank.entry2Answerbank.Length);
            entry2Answer = answerBank.entry2Answerbank[pickedQuestion];
        }
        if (hasEntry3 && answerBank.entry3Answerbank != null)
        {
            int pickedQuestion = Random.Range(0, answerBank.entry3Answerbank.Length);
            entry3Answer = answerBank.entry3Answerbank[pickedQuestion];
        }
        if (hasEntry4 && answerBank.entry4Answerbank != null)
        {
            int pickedQuestion = Random.Range(0, answerBank.entry4Answerbank.Length);
            entry4Answer = answerBank.entry4Answerbank[pickedQuestion];
        }
        if (hasEntry5 && answerBank.entry5Answerbank != null)
        {
            int pickedQuestion = Random.Range(0, answerBank.entry5Answerbank.Length);
            entry5Answer = answerBank.entry5Answerbank[pickedQuestion];
        }

        // Answers are gathered in flag order 1 to 5, then shuffled so the shown order varies.
        List<string> strings = new List<string>();

        if (entry1Answer != null) strings.Add(entry1Answer);
        if (entry2Answer != null) strings.Add(entry2Answer);
        if (entry3Answer != null) strings.Add(entry3Answer);
        if (entry4Answer != null) strings.Add(entry4Answer);
        if (entry5Answer != null) strings.Add(entry5Answer);

        question1Answer = ShuffleAndCombine(strings);
        Debug.Log(question1Answer);//给出答案
    }

    public void EmotionChange()
    {
        // Condition 1 gives worst, otherwise low, and condition 6 then overrides both with happy,
        // so regular is never chosen here.
        if (hasEntry1) { emotionValue = emotionValues.worst; }
        else { emotionValue = emotionValues.low; }
        if (hasEntry6) { emotionValue = emotionValues.happy; }
        Debug.Log(emotionValue);
    }

    public void FormulaGenerate()
    {
        // A 0 goes first, then one digit per set flag in flag order; for example, flags 1 and 4
        // append "023".
        materialDemand += 0.ToString();
        if (hasEntry1) { materialDemand += 2; }
        if (hasEntry2) { materialDemand += 1; }
        if (hasEntry3) { materialDemand += 5; }
        if (hasEntry4) { materialDemand += 3; }
        if (hasEntry5) { materialDemand += 4; }
        if (hasEntry6) { materialDemand += 6; }
        Debug.Log(materialDemand);
    }

    //随机bool函数
    public bool RandomBool(float falseProbability)
    {
        // Random.value lies in [0,1], so the result is true with probability about 1 −
        // falseProbability; 0.8 gives roughly 20% true.
        return Random.value > falseProbability;
    }


    /// <summary>
    /// Swaps each position in place with a random position anywhere in the list, then joins with
    /// commas; for example, [A,B] may become "B,A".
    /// </summary>
    private string ShuffleAndCombine(List<string> strings)
    {
        // 遍历数组
        for (int i = 0; i < strings.Count; i++)
        {
            // 随机选择一个索引
            string temp = strings[i];
            int randomIndex = Random.Range(0, strings.Count);
            // 交换当前元素和随机选择的元素
            strings[i] = strings[randomIndex];
            strings[randomIndex] = temp;
        }

        // 使用string.Join将字符串数组中的元素连接起来，并使用逗号作为分隔符
        return string.Join(",", strings);
    }
    #endregion
}
