/*
 * Final panel of the stacked UI; Start registers it under endGame, and the UI manager's stack
 * calls its lifecycle methods. OpenPanel pushes it, and OnEnter shows it at once. After 3 seconds
 * it fades FromEndImage in over 2 seconds and then quits the application. The fade does not block
 * the coroutine, so the quit comes 8 seconds after opening (3 + 5).
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class EndPanel : SingletonBase<EndPanel>, BasePanel
{
    private CanvasGroup canvasGroup;
    public CanvasGroup FromEndImage;
    // Start is called before the first frame update
    void Start()
    {
        // Dictionary.Add throws if endGame is already registered, so only one such panel may run
        // Start.
        UIManager.Instance.UIPanelList.Add(PanelType.endGame,this);
        canvasGroup = GetComponent<CanvasGroup>();
        Invoke("RegisterButtonListeners", 0.1f);// 等待0.1秒，确保其他面板都已初始化
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    public void OnEnter()
    {
        canvasGroup.blocksRaycasts = true;
        canvasGroup.alpha = 1;
    }

    public void OnExit()
    {
        canvasGroup.blocksRaycasts = false;
        canvasGroup.DOFade(0, 0.5f);
    }

    /// <summary>
    /// Pausing keeps the panel visible but stops it from taking clicks while another panel sits on
    /// top.
    /// </summary>
    public void OnPause()
    {
        canvasGroup.blocksRaycasts = false;
    }

    public void OnResume()
    {
        canvasGroup.blocksRaycasts = true;
    }

    public void OnClear()
    {
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
    }

    public void OpenPanel()
    {
        UIManager.Instance.PushStack(PanelType.endGame);
        StartCoroutine(NewImage());
    }
    public void ClosePanel()
    {
        UIManager.Instance.PopPanel();
    }

    private IEnumerator NewImage()
    {
        yield return new WaitForSeconds(3);
        FromEndImage.DOFade(1, 2);
        yield return new WaitForSeconds(5);
        OverGame();
    }

    public void RegisterButtonListeners()
    {
       
    }

    public void OverGame()
    {
        Application.Quit();
    }
}
