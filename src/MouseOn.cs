using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Shows or hides Bubble; BanTipAll turns this component on or off to toggle tips.
/// </summary>
public class MouseOn : MonoBehaviour
{
    public GameObject Bubble;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void BubbleAppear()
    {
        Bubble.SetActive(true);
    }

    public void BubbleDisappear()
    {
        Bubble.SetActive(false);
    }
}
