using UnityEngine;

/// <summary>
/// Panel lifecycle contract: open or close, then enter, pause, resume, exit and clear hooks.
/// </summary>
public interface BasePanel
{
    #region 生命周期函数
    /// <summary>
    /// 注册按钮监听
    /// </summary>
    void RegisterButtonListeners();

    /// <summary>
    /// 操作给定的panel,打开
    /// </summary>
    void OpenPanel();

    /// <summary>
    /// 操作给定的panel,关闭
    /// </summary>
    void ClosePanel();

    /// <summary>
    /// 页面创建完成后调用
    /// </summary>
    void OnEnter();

    /// <summary>
    /// 页面暂停后调用
    /// </summary>
    void OnPause();

    /// <summary>
    /// 页面继续后调用
    /// </summary>
    void OnResume();

    /// <summary>
    /// 页面离开后调用
    /// </summary>
    void OnExit();

    /// <summary>
    /// 页面销毁后调用
    /// </summary>
    void OnClear();
    #endregion
} 

/// <summary>
/// Names of the panel screens.
/// </summary>
public enum PanelType
{
    startGame,
    tipGame,
    mainGame,
    winGame,
    endGame,
}
