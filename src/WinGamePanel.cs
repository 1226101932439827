/*
 * Results panel, registered under winGame. OpenPanel pushes it and fills five labels from the game
 * controller and the timer: score, play time, customers served, perfect customers and errors.
 * QuitGame hands over to the end panel. NewScene loads build index 0, which replaces every loaded
 * scene.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WinGamePanel : SingletonBase<WinGamePanel>, BasePanel
{
    private CanvasGroup canvasGroup;
    /// <summary>
    /// Needs at least five entries, because OpenPanel writes indexes 0 to 4.
    /// </summary>
    public TMP_Text[] allText;
    public Image endgame;
    public Image black;
    /// <summary>
    /// Only settable inside the class; it is the per-second alpha rate used by StartCountdown.
    /// </summary>
    public float alphaChangeSpeed { get; private set; }
    // Start is called before the first frame update
    void Start()
    {
        UIManager.Instance.UIPanelList.Add(PanelType.winGame,this);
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
        canvasGroup.DOFade(0,0.5f);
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
        UIManager.Instance.PushStack(PanelType.winGame);
        allText[0].text = "得分：" + GameController.Instance.TotalScore;
        float time = Timer.Instance.currentTime;
        // Unlike the on-screen clock, the hour has no offset of 12. For example, time 95 gives
        // minu (int)(9.5 % 6) = 3 and hour (int)(9.5 / 6) = 1, shown as 1:30.
        int minu = (int)((time / 10) % 6);
        int hour = (int)((time / 10) / 6);
        allText[1].text = "通关时间："+hour+ ":" + minu + 0;
        allText[2].text = "招待客人数量："+ GameController.Instance.customerNowNumber;
        allText[3].text = "完美接待客人数量：" + GameController.Instance.PerfectNum;
        allText[4].text = "错误数量：" + GameController.Instance.BadNum;
        //得分，时间，客人数量，完美接待客人数量，错误数量
    }
    public void ClosePanel()
    {
        UIManager.Instance.PopPanel();
    }
    

    public void RegisterButtonListeners()
    {
       
    }

    public void QuitGame()
    {
        UIManager.Instance.UIPanelList[PanelType.endGame].OpenPanel();
    }
    
    public void NewScene()
    {
        LoadSceneManager.Instance.LoadScene(0,LoadSceneMode.Single);
    }
    /// <summary>
    /// Over 10 seconds of frames, raises black's alpha by alphaChangeSpeed per second, clamped to
    /// 0..1, while keeping its colour channels.
    /// </summary>
    private IEnumerator StartCountdown()
    {
        float countdownTime = 10f;

        while (countdownTime > 0)
        {
            countdownTime -= Time.deltaTime;

            // Calculate the new alpha value
            float newAlpha = Mathf.Clamp01(black.color.a + alphaChangeSpeed * Time.deltaTime);

            // Update the black color's alpha value
            black.color = new Color(black.color.r, black.color.g, black.color.b, newAlpha);

            yield return null;
        }

    }
}
