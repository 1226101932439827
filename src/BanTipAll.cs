/*
 * Lets one button toggle the MouseOn components of a group of objects off and on again. Start
 * wires the button to Over and sets its starting label.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BanTipAll :MonoBehaviour
{
    public GameObject[] AllBan;
    public Button button;
    public TMP_Text text;
    void Start()
    {
        button.onClick.AddListener(Over);
        text.text = "清除提示";
    }
    
    public void Over()
    {
        // The first entry's state decides the direction, and the opposite is applied to every
        // entry, so mixed states end up uniform. AllBan must be non-empty, and each entry needs a
        // MouseOn.
        var mouse = AllBan[0].GetComponent<MouseOn>().enabled;
        
        if(mouse)
        {
            foreach(var tipTarget in AllBan)
            {
                tipTarget.GetComponent<MouseOn>().enabled = false;
                EventTrigger.Entry evitem = new EventTrigger.Entry();
                evitem.eventID = EventTriggerType.PointerEnter;
            }

            text.text = "显示提示";
        }
        else
        {
            foreach (var tipTarget in AllBan)
            {
                tipTarget.GetComponent<MouseOn>().enabled = true;
            }

            text.text = "清除提示";
        }
        
    }
    
    
    
    void Update()
    {
        
    }
}
