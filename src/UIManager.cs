/*
 * Keeps a registry of panels by type and a stack of the open ones, and drives each panel's
 * lifecycle through that stack. Pushing pauses the current top and enters the new panel. Popping
 * exits the top and resumes the one beneath, so only the top panel takes clicks. FindPanel either
 * unwinds the stack back to a panel already open or pushes it fresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : SingletonBase<UIManager>
{
    //存储所有已注册的面板信息
    public Dictionary<PanelType, BasePanel> UIPanelList = new Dictionary<PanelType, BasePanel>();

    //界面管理栈，方便打开是顶层显示，方便实现回退，
    public Stack<BasePanel> panelStack = new Stack<BasePanel>();


    private void Start()
    {
    }

    /// <summary>
    /// 注册面板：未注册过的类型才会加入
    /// </summary>
    /// <param name="panelType">面板类型</param>
    /// <param name="panel">面板</param>
    public void RegisterUIPanel(PanelType panelType, BasePanel panel)
    {
        // Skips types already present, unlike the direct UIPanelList.Add calls the panels make in
        // Start, which throw on a duplicate type.
        if (!UIPanelList.ContainsKey(panelType))
        {
            UIPanelList.Add(panelType, panel);
        }
    }

    public BasePanel GetPanel(PanelType panelType)
    {
        if (UIPanelList.ContainsKey(panelType))
        {
            return  UIPanelList[panelType];
        }
        return null;
    }

    /// <summary>
    /// 入栈操作
    /// </summary>
    /// <param name="panelType"></param>
    public void PushStack(PanelType panelType)
    {
        //缓存栈顶面板
        if (panelStack.Count > 0)
        {
            BasePanel topPanel = panelStack.Peek();
            topPanel.OnPause();
        }
        //打开面板
        BasePanel panel = UIPanelList[panelType];
        panelStack.Push(panel);
        panel.OnEnter();
    }
    /// <summary>
    /// 出栈操作
    /// </summary>
    public void PopPanel()
    {
        //出栈
        if (panelStack.Count <= 0) return;
        // Returns early on an empty stack, and again if nothing remains to resume after the pop.
        BasePanel topPanel = panelStack.Pop();
        topPanel.OnExit();

        //开启新的栈顶
        if (panelStack.Count <= 0) return;
        BasePanel panel = panelStack.Peek();
        panel.OnResume();
    }

    public void FindPanel(PanelType panelType)
    {
        // 查找指定类型的面板
        BasePanel targetPanel = null;
        // Stack enumeration runs from top to bottom, so the match nearest the top wins.
        foreach (var panel in panelStack)
        {
            if (UIPanelList[panelType] == panel)
            {
                targetPanel = panel;
                break;
            }
        }

        // 如果找到了指定面板
        if (targetPanel != null)
        {
            // 逐个弹出栈顶面板，直到找到指定面板
            while (panelStack.Count > 0 && panelStack.Peek() != targetPanel)
            {
                BasePanel poppedPanel = panelStack.Pop();
                // Panels above the target are cleared rather than exited, so they hide at once
                // with no fade.
                poppedPanel.OnClear();
            }
            //打开面板
            targetPanel.OnResume();
        }
        else
        {
            //打开面板
            PushStack(panelType);
        }
    }
    
    
    

    // Update is called once per frame
    void Update()
    {
        
    }
}
