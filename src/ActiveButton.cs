/*
 * Switches a fixed, inspector-assigned set of buttons on or off together, reachable from any
 * script through the static Instance. Start disables every button, and the two methods then switch
 * all of them at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActiveButton : SingletonBase<ActiveButton>
{
    // 定义一个按钮数组
    public Button[] buttons;

    private void Start()
    {
        // 在游戏开始时，将所有定义的按钮设置为不可互动状态
        foreach (var button in buttons)
        {
            button.interactable = false;
        }
    }

    public void ActivateAllButton()
    {
        // 遍历按钮数组，并将每个按钮设置为可互动状态
        foreach (var button in buttons)
        {
            // A null slot is logged and skipped, so the rest of the array is still switched.
            if (button == null)
            {
                Debug.LogError("发现一个未设置的按钮引用！");
                continue;
            }
            button.interactable = true;
        }
    }

    public void DeactivateAllButton()
    {
        // 遍历按钮数组，并将每个按钮设置为不可互动状态
        foreach (var button in buttons)
        {
            if (button == null)
            {
                Debug.LogError("发现一个未设置的按钮引用！");
                continue;
            }
            button.interactable = false;
        }
    }
}
