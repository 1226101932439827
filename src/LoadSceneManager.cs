using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class LoadSceneManager : SingletonBase<LoadSceneManager>
{
    /// <summary>
    /// Loads synchronously.
    /// </summary>
    public void LoadScene(int sceneBuildIndex,LoadSceneMode mode)
    {
        SceneManager.LoadScene(sceneBuildIndex, mode);
    }
    
    /// <summary>
    ///   <para>Begins loading the Scene.</para>
    /// </summary>
    /// <param name="sceneBuildIndex">Scene to load.</param>
    /// <param name="loading">Current scene load progress.</param>
    /// <param name="completed">Loading complete result callback.</param>
    /// <param name="setActiveAfterCompleted">After loading is complete, whether to allow the scene to be activated.</param>
    /// <param name="mode">If LoadSceneMode.Single then all current Scenes will be unloaded before loading.</param>
    public void LoadSceneAsync(int sceneBuildIndex, UnityAction<float> loading = null, UnityAction<AsyncOperation> completed = null, bool setActiveAfterCompleted = true, LoadSceneMode mode = LoadSceneMode.Single)
    {
        StartCoroutine(LoadSceneAsyncCoroutine(sceneBuildIndex, loading, completed, setActiveAfterCompleted, mode));
    }
    // 协程：加载场景
    private IEnumerator LoadSceneAsyncCoroutine(int sceneBuildIndex, UnityAction<float> loading = null, UnityAction<AsyncOperation> completed = null, bool setActiveAfterCompleted = true, LoadSceneMode mode = LoadSceneMode.Single)
    {
        // 加载场景
        AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(sceneBuildIndex, mode);
        // 预设加载完成禁止启动场景
        asyncOperation.allowSceneActivation = false;
        // 场景加载进度
        while (asyncOperation.progress < 0.9f)
        {
            // With activation held back, Unity stops progress at 0.9, so this reports values from
            // 0 to just under 0.9.
            loading?.Invoke(asyncOperation.progress);
            // 预设延帧
            yield return null;
        }
        // Reported as 1 once loading reaches 0.9, before the scene is activated.
        loading?.Invoke(1);
        asyncOperation.allowSceneActivation = setActiveAfterCompleted;
        // Called in the same frame that activation is allowed, before the new scene is active;
        // with setActiveAfterCompleted false the caller must set allowSceneActivation on this
        // operation to finish.
        completed?.Invoke(asyncOperation);
    }
}
