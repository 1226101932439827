using UnityEngine;

public class TopicMove : MonoBehaviour
{
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    private RectTransform rect;
    public float movingSpeed = 10.0f;
    void Start()
    {
         rect = GetComponent<RectTransform>();
    }

    // Update is called once per frame

    void Update()
    {
        // deltaTime makes movingSpeed units per second, independent of frame rate.
        transform.Translate(new Vector3(movingSpeed*Time.deltaTime, 0, 0));
        // Past world x 200, jump back to -200, keeping y and z.
        if (transform.position.x > 200) {
            transform.position = new Vector3(-200, transform.position.y, transform.position.z);
        }
    }
}
