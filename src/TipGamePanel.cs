/*
 * Panel shown between the title and gameplay panels. OpenPanel pushes it, and its coroutine waits
 * 3 seconds, then waits for FMOD sample loading and starts the background music. It then pops
 * itself and opens the mainGame panel. Popping before opening lets mainGame go straight onto the
 * stack instead of pausing this panel beneath it.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TipGamePanel : SingletonBase<TipGamePanel>, BasePanel
{
    /// <summary>
    /// Seconds the panel stays up before handing over to gameplay.
    /// </summary>
    private float waitTime = 3f;
    private CanvasGroup canvasGroup;
    // Start is called before the first frame update
    void Start()
    {
        UIManager.Instance.UIPanelList.Add(PanelType.tipGame,this);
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
        // Appears at full opacity at once, while OnExit fades it out over 0.5 seconds.
        canvasGroup.alpha = 1;
    }

    public void OnExit()
    {
        canvasGroup.blocksRaycasts = false;
        canvasGroup.DOFade(0, 0.5f);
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
        UIManager.Instance.PushStack(PanelType.tipGame);
        StartCoroutine(WaitTime());
    }
    public void ClosePanel()
    {
        UIManager.Instance.PopPanel();
    }

    private IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(waitTime);
        FMODUnity.RuntimeManager.WaitForAllSampleLoading();
        FMODUnity.RuntimeManager.PlayOneShot("event:/BackGroundMusic/GameMusic");
        ClosePanel();
        UIManager.Instance.UIPanelList[PanelType.mainGame].OpenPanel();
    }
    
    
    

    public void RegisterButtonListeners()
    {
       
    }
}
