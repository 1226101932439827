/*
 * Keeps per-ingredient click counts and a product string shown in a TMP label. AddMaterial1 to
 * AddMaterial5 each bump one slot of offermaterial. AddMaterial0 spawns a cup prefab under the
 * canvas and locks its button. RemoveMaterial and Complete trim or clear the string and the label
 * together, so the two stay in step.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AddMaterial : MonoBehaviour
{
    public int[] offermaterial = new int[5];
    public TMP_Text product;
    public string productString;

    public Button button;
    public GameObject coffeeCupPrefab;
    public Transform coffeetrans;
    public Canvas canvas;
    public void  AddMaterial1()
    {
        offermaterial[0]++;
    }
    public void  AddMaterial2()
    {
        offermaterial[1]++;
    }
    public void  AddMaterial3()
    {
        offermaterial[2]++;
    }
    public void  AddMaterial4()
    {
        offermaterial[3]++;
    }
    public void  AddMaterial5()
    {
        offermaterial[4]++;
    }
    //生成咖啡杯
    public void  AddMaterial0()
    {
        GameObject newCoffeeCup= Instantiate(coffeeCupPrefab,coffeetrans.transform.position,Quaternion.identity);
        newCoffeeCup.transform.parent = canvas.transform;
        button.interactable = false;
    }
    
    public void RemoveMaterial()
    {
        if(productString.Length>0)
        {
            // Drops the last character, so "abc" becomes "ab". The length check stops an empty
            // string from reaching Substring with a length of -1.
            productString = productString.Substring(0, productString.Length-1);
            product.text = productString;
        }
    }

    public void Complete()
    {
        productString = string.Empty;
        product.text = string.Empty;
    }


}
