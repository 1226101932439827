/*
 * Builds a random customer at construction: it rolls sex and a type from 0 to 2, draws up to six
 * request entries allowed for that type, derives a mood from them, and turns them into amounts for
 * five ingredient slots. The four constructor steps must keep this order, since the last two read
 * the hasEntry array that HasEntryInit fills.
 */
using UnityEngine;

public class Character
{
    public string questionAnswer;

    [Tooltip("0为上班族，1为学生，2为老人")]
    public int customerType { get; set; }

    [Tooltip("false为女，true为男")]
    public bool sex { get; set; }

    public emotionValues emotionValue { get; set; }

    public bool[] hasEntry { get; set; }

    public int[] materialDemand { get; set; }

    public Character()
    {
        RandomCustomerType();
        HasEntryInit();
        EmotionChange();
        FormulaGenerate();
    }

    //随机性别与顾客类型
    public void RandomCustomerType()
    {
        sex = RandomBool(0.5f);

        // About 60% of rolls give type 0, 30% give type 1 and 10% give type 2.
        float randomValue = Random.value;
        if (randomValue < 0.6f)
        {
            customerType = 0;
        }
        else if (randomValue < 0.9f)
        {
            customerType = 1;
        }
        else
        {
            customerType = 2;
        }
    }

    //根据顾客类型随机需求条目
    public void HasEntryInit()
    {
        hasEntry = new bool[6];
        for (int i = 0; i < hasEntry.Length; i++)
        {
            hasEntry[i] = false;
        }

        switch (customerType)
        {
            case 0:
                hasEntry[0] = RandomBool(0.5f);
                // Entry 1 can only appear when entry 0 did not; entries 4 and 5 stay false for
                // this type.
                hasEntry[1] = hasEntry[0] ? false : RandomBool(0.5f);
                hasEntry[2] = RandomBool(0.5f);
                hasEntry[3] = RandomBool(0.5f);
                break;
            case 1:
                hasEntry[5] = RandomBool(0.8f);
                hasEntry[0] = RandomBool(0.5f);
                // For this type exactly one of entries 0 and 1 is set.
                hasEntry[1] = !hasEntry[0];
                hasEntry[2] = RandomBool(0.5f);
                hasEntry[3] = RandomBool(0.5f);
                hasEntry[4] = RandomBool(0.5f);
                break;
            case 2:
                hasEntry[5] = RandomBool(0.8f);
                hasEntry[0] = RandomBool(0.5f);
                hasEntry[1] = !hasEntry[0];
                hasEntry[3] = RandomBool(0.5f);
                break;
        }
    }

    //根据需求条目决定心情
    public void EmotionChange()
    {
        // Entry 0 gives the worst mood, otherwise low; entry 5 then overrides either one with
        // happy.
        emotionValue = hasEntry[0] ? emotionValues.worst : emotionValues.low;

        if (hasEntry[5])
        {
            emotionValue = emotionValues.happy;
        }
    }

    //根据需求条目生成材料配方
    public void FormulaGenerate()
    {
        materialDemand = new int[5];
        for (int i = 0; i < materialDemand.Length; i++)
        {
            materialDemand[i] = 0;
        }

        for (int entry = 0; entry < 6; entry++)
        {
            if (!hasEntry[entry])
            {
                continue;
            }

            switch (entry)
            {
                case 0:
                    materialDemand[1]++;
                    break;
                case 1:
                    materialDemand[0]++;
                    break;
                case 2:
                    // Entry 2 sets slot 0 to 2 instead of adding, and it runs after entry 1, so
                    // entries 1 and 2 together give 2, not 3.
                    materialDemand[0] = 2;
                    break;
                case 3:
                    materialDemand[2]++;
                    break;
                case 4:
                    materialDemand[3]++;
                    break;
                case 5:
                    materialDemand[4]++;
                    break;
            }
        }
    }

    //随机值大于给定概率时返回true
    public bool RandomBool(float falseProbability)
    {
        // Random.value lies between 0 and 1, so RandomBool(0.8f) is true about 20% of the time.
        return Random.value > falseProbability;
    }
}
