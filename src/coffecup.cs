using UnityEngine;
using UnityEngine.UI;

public class coffecup : MonoBehaviour
{
    public int clicktimes;
    public GameBehavior gameBehavior;
    // Start is called before the first frame update
    void Start()
    {
        gameBehavior = GameObject.Find("GameBehavior").GetComponent<GameBehavior>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void clickcip()
    {

        Debug.Log(clicktimes.ToString()+"oll");
        clicktimes++;
        // Only the second click delivers and hides the cup; the counter is never reset here, so
        // later clicks go past 2 and do nothing.
        if (clicktimes==2)
        {
            gameBehavior.Deliver();
            this.gameObject.SetActive(false);
        }
    }
}
