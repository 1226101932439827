/*
 * Loads the scene at build index 1 when GameStarter is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    public void GameStarter()
    {
        SceneManager.LoadScene(1);
    }
}
