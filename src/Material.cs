/*
 * Drives ingredient selection for one cup at a time. AddMaterial0 shows the cup, locks its own
 * button and hooks the five ingredient buttons to the add methods. Each add passes an index to the
 * cup and counts it in offermaterial. The reset methods zero the counts, and two of them also
 * unhook the ingredient buttons. AddMaterial0 must be followed by RemoveAll or RemoveAllForOver
 * before it runs again, or each click would fire its handler twice.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Material : SingletonBase<Material>
{
    public int[] offermaterial = new int[5];
    public Button[] MaterialButton = new Button[5];
    /// <summary>
    /// Counts adds from the first four ingredients only and is capped at CanAddMaxMaterial (5).
    /// Once it reaches 5, those four methods do nothing.
    /// </summary>
    public int CanAddMaterial = 0;//初始状态为0
    private int CanAddMaxMaterial = 5;
    public Button button;
    public GameObject coffeecup;
    public Vector3 coffeeCupPosition;
    public GameObject OperationPlatform;

    #region 添加原料按钮
    public void AddMaterial1()
    {
        if (CanAddMaterial < CanAddMaxMaterial)
        {
            CanAddMaterial++;
            CoffeCup.Instance.Add(0);
            offermaterial[0]++;
        }
    }
    public void AddMaterial2()
    {
        if (CanAddMaterial < CanAddMaxMaterial)
        {
            CanAddMaterial++;
            CoffeCup.Instance.Add(1);
            offermaterial[1]++;
        }
    }
    public void AddMaterial3()
    {
        if (CanAddMaterial < CanAddMaxMaterial)
        {
            CanAddMaterial++;
            CoffeCup.Instance.Add(2);
            offermaterial[2]++;
        }
    }

    public void AddMaterial4()
    {
        if (CanAddMaterial < CanAddMaxMaterial)
        {
            CanAddMaterial++;
            CoffeCup.Instance.Add(3);
            offermaterial[3]++;
        }
    }
    
    public void AddMaterial5()
    {
        // The fifth ingredient has its own limit of one per cup and does not count toward the
        // shared cap of five.
        if (offermaterial[4] >= 1)
        {
            return;
        }
        CoffeCup.Instance.Add(4);
        offermaterial[4]++;
    }
    //生成咖啡杯
    public void AddMaterial0()
    {
        MaterialButton[0].onClick.AddListener(AddMaterial1);
        MaterialButton[1].onClick.AddListener(AddMaterial2);
        MaterialButton[2].onClick.AddListener(AddMaterial3);
        MaterialButton[3].onClick.AddListener(AddMaterial4);
        MaterialButton[4].onClick.AddListener(AddMaterial5);
        coffeecup.SetActive(true);
        button.interactable = false;
        FMODUnity.RuntimeManager.PlayOneShot("event:/ObjectsSound/GetCup");
    }
    #endregion

    //完成咖啡绘制，将原料库归零，增加按钮可互动
    public void RemoveMaterialForCleanCoffeeOrMaterial()
    {
        // The cup button stays locked and the ingredient buttons are re-enabled with their
        // listeners still attached, so ingredients can be added again after the counts are
        // cleared.
        button.interactable = false;
        for (int i = 0; i < offermaterial.Length; i++)
        {
            offermaterial[i] = 0;
        }

        foreach (var materialButton in MaterialButton)
        {
            materialButton.interactable = true;
        }
    }

    //完成咖啡绘制，将原料库归零，增加按钮可互动
    public void RemoveAll()
    {
        // This reopens the cup button and removes the listeners added by AddMaterial0, which ends
        // the current cup.
        button.interactable = true;
        for (int i = 0; i < offermaterial.Length; i++)
        {
            offermaterial[i] = 0;
        }
        
        MaterialButton[0].onClick.RemoveListener(AddMaterial1);
        MaterialButton[1].onClick.RemoveListener(AddMaterial2);
        MaterialButton[2].onClick.RemoveListener(AddMaterial3);
        MaterialButton[3].onClick.RemoveListener(AddMaterial4);
        MaterialButton[4].onClick.RemoveListener(AddMaterial5);
    }
    public void RemoveAllForOver()
    {
        // Disables the buttons held by the ActiveButton singleton instead of reopening the cup
        // button.
        ActiveButton.Instance.DeactivateAllButton();
        for (int i = 0; i < offermaterial.Length; i++)
        {
            offermaterial[i] = 0;
        }
        MaterialButton[0].onClick.RemoveListener(AddMaterial1);
        MaterialButton[1].onClick.RemoveListener(AddMaterial2);
        MaterialButton[2].onClick.RemoveListener(AddMaterial3);
        MaterialButton[3].onClick.RemoveListener(AddMaterial4);
        MaterialButton[4].onClick.RemoveListener(AddMaterial5);
    }
}
