/*
 * Title panel and entry point of the UI flow. Start registers it, and 0.1 seconds later
 * RegisterButtonListeners pushes it onto the stack. It also wires the start button to close this
 * panel and open the tip panel. The delay gives the other panels' Start methods time to register,
 * which the tipGame lookup needs.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StartGamePanel : SingletonBase<StartGamePanel>,BasePanel
{
    private CanvasGroup canvasGroup;
    public Button startButton;
    // Start is called before the first frame update
    void Start()
    {
        UIManager.Instance.UIPanelList.Add(PanelType.startGame,this);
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
        // Hides instantly, while OnEnter fades the panel in over 0.5 seconds.
        canvasGroup.alpha = 0;
    }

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
        UIManager.Instance.PushStack(PanelType.startGame);
    }
    public void ClosePanel()
    {
        UIManager.Instance.PopPanel();
    }

    public void RegisterButtonListeners()
    {
        OpenPanel();
        startButton.onClick.AddListener(ClosePanel);
        // The tipGame panel is looked up once, when the listener is added, not on each click. The
        // lookup throws if that panel is not registered yet.
        startButton.onClick.AddListener(UIManager.Instance.UIPanelList[PanelType.tipGame].OpenPanel);
    }
}
