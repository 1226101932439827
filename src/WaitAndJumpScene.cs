using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WaitAndJumpScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // 开始协程，等待6秒后加载新的场景
        StartCoroutine(WaitAndLoadNextScene(6f, "GameScene"));
    }

    // 定义一个协程，用于等待并加载新场景
    private IEnumerator WaitAndLoadNextScene(float waitTime, string nextSceneName)
    {
        // 等待指定的时间
        yield return new WaitForSeconds(waitTime);

        // 等待结束后，加载新场景
        SceneManager.LoadScene(nextSceneName);
    }
}
