/*
 * Drives the cup on the counter: powder layers are stacked from a pool of UI images, sugar sits on
 * top, and coffee, a label and delivery follow through clicks. Up holds where the next layer goes
 * and is reset to Base whenever the cup is cleared. ispoured and clicktimes together gate the
 * steps: coffee must be poured before the first click adds the label, and the second click hands
 * the cup to the customer and resets everything.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoffeCup : SingletonBase<CoffeCup>
{
    public List<GameObject> AllMaterial= new List<GameObject>();
    public int clicktimes;
    public bool ispoured;
    public Material material;
    public GameObject Sugar;


    public Color[] MaterialColor;
    public Vector3 Base;

    //第一个材料的位置
    private Vector3 Up;
    //一个材料的高度
    public float High;

    public GameObject CoffeeMark;
    public GameObject Label;//贴纸

    void Start()
    {

        Up =Base;
        
    }

    //倒入材料
    public void Add(int i)
    {

        //倒入糖的情况
        if (i == 4)
        {
            // Sugar takes no pooled layer and does not advance Up; it is placed at the current
            // top.
            FMODUnity.RuntimeManager.PlayOneShot("event:/ObjectsSound/SugerHitCup");
            Sugar.SetActive(true);
            Sugar.transform.localPosition = new Vector3(Up.x, Up.y, 0);
            return;
        }

        //倒入粉末的情况
        for (int j = 0; j < AllMaterial.Count; j++)
        {
            // The first inactive pooled layer is used; when every layer is already active the loop
            // finds none and nothing is added.
            if (AllMaterial[j].activeSelf == false)
            {
                FMODUnity.RuntimeManager.PlayOneShot("event:/ObjectsSound/PutPowder");
                AllMaterial[j].SetActive(true);
                AllMaterial[j].transform.localPosition = Up;
                Up = new Vector3(Up.x, Up.y + High, 0);
                AllMaterial[j].GetComponent<Image>().color = MaterialColor[i];

                //把糖同步往高移动
                if (Sugar.activeSelf)
                {
                    // Example with Base y 0 and High 10: sugar added after one powder sits at 10,
                    // then the next powder takes 10 and the sugar moves up to 20.
                    Sugar.transform.localPosition =new Vector3(Sugar.transform.localPosition.x, Sugar.transform.localPosition.y + High, 0);
                }
                break;
            }
        }
    }

    //清除义卖台的粉末
    public void CleanForMaterial()
    {
        
        //清除粉末
        Material.Instance.RemoveMaterialForCleanCoffeeOrMaterial();

        Up =Base;

        Material.Instance.CanAddMaterial = 0;


        for (int i=0; i<AllMaterial.Count; i++)
        {

            AllMaterial[i].transform.localPosition = Base;
            AllMaterial[i].SetActive(false);
            AllMaterial[i].GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        Sugar.transform.localPosition = Base;
        Sugar.SetActive(false);

    }

    // 清除义卖台的粉末与咖啡液
    public void CleanForMaterialAndCoffee()
    {

        ispoured = false;

        CleanForMaterial();

        CoffeeMark.SetActive(false);
    }

    //清除调制台
    public void CleanForAll() {

        ispoured = false;

        CleanForMaterialAndCoffee();

        Material.Instance.RemoveAll();

        Label.SetActive(false);
    }

    void Update()
    {
        
    }

    public void clickcip()
    {

        //如果没有咖啡，点击不执行
        if (ispoured == false) {
            return;
        }

        if (clicktimes == 0)
        {
            FMODUnity.RuntimeManager.PlayOneShot("event:/ObjectsSound/PutSticker");
            Label.SetActive(true);


            Debug.Log("贴上贴纸了");
            clicktimes++;
        }
        else if (clicktimes == 1 && ispoured == true)
        {

            Debug.Log("递出咖啡了,点击次数为"+clicktimes.ToString());

            //杯子出现的位置与动画
            CustomerController.Instance.SetSecondMove();

            // SetSecondMove has already scored the delivery, so the counters are reset and the cup
            // is hidden and emptied for the next order.
            clicktimes = 0;
            ispoured = false;

            //初始化咖啡杯
            this.gameObject.SetActive(false);
            CleanForMaterial();
            Label.SetActive(false);
            CoffeeMark.SetActive(false);

            ActiveButton.Instance.DeactivateAllButton();
        }
    }

    //杯子的还原，用分号判断点击次数
    private void clean()
    {
        //如果有材料没咖啡
        if (clicktimes == 0)
        {
            //只清除咖啡与材料
            CleanForMaterialAndCoffee();

            //清除提供的材料
            for (int i = 0; i < 5; i++)
            {
                // Zeroing the offered amounts keeps a discarded attempt out of the next
                // CompareNumber call, which reads this array.
                Material.Instance.offermaterial[i] = 0;
            }
        }
        else if (clicktimes == 1 && ispoured == true)
        {
            //清除材料，咖啡，底部的材料，只留杯子
            CleanForAll();

            clicktimes = 0;
            ispoured = false;
            this.gameObject.SetActive(false);
        }
    }

    public void PourCoffee() {
        ispoured = true;
    }

    //倒掉咖啡后执行
    public void daodiao()
    {
        // Discarding before the label only empties the contents; after the label it clears the
        // whole station and hides the cup.
        FMODUnity.RuntimeManager.PlayOneShot("event:/ObjectsSound/PorurTrash");
        clean();
    }
}
