/*
 * Gameplay panel in the stacked UI, registered under mainGame in Start. OpenPanel pushes it onto
 * the UI manager's stack, where OnEnter makes it clickable and fades it in over 0.5 seconds. Half
 * a second later it asks the customer controller to start the first game, so play begins once the
 * fade has finished.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MainGamePanel : SingletonBase<MainGamePanel>,BasePanel
{
    private CanvasGroup canvasGroup;
    // Start is called before the first frame update
    void Start()
    {
        UIManager.Instance.UIPanelList.Add(PanelType.mainGame,this);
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
        canvasGroup.DOFade(1, 0.5f);
    }

    public void OnExit()
    {
        canvasGroup.blocksRaycasts = false;
        canvasGroup.DOFade(0, 0.5f);
    }

    /// <summary>
    /// Leaves the panel visible but stops it from taking clicks while another panel is on top.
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
        UIManager.Instance.PushStack(PanelType.mainGame);
        Invoke("startGame",0.5f);
    }
    public void ClosePanel()
    {
        UIManager.Instance.PopPanel();
    }

    public void startGame()
    {
        CustomerController.Instance.firstGame();
    }

    public void RegisterButtonListeners()
    {
       
    }
}
