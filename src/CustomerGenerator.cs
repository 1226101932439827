/*
 * Creates three customers at the generator's position in Awake, each held in stop, and copies the
 * emotion value and answer text each component holds at that moment. GameBehavior indexes this
 * array from its Update.
 */
using UnityEngine;
using TMPro;

public class CustomerGenerator : MonoBehaviour
{
    public GameObject[] customers;
    public GameObject customerPrefab;
    public CustomerBehavior customerBehavior;
    public int[] emotionArray;
    public string[] question1Answer;
    public string[] question2Answer;
    public int maxSize;
    public int minSize;
    public int customerNum;
    private void Awake()
    {
        // Overrides any Inspector value, and the arrays below are sized from it.
        customerNum = 3;
        customers = new GameObject[customerNum];
        emotionArray = new int[customerNum];
        question1Answer= new string[customerNum];
        for (int i = 0; i < customers.Length; i++)
        {
            customers[i] = Instantiate(customerPrefab, this.transform.position, this.transform.rotation);
            customerBehavior = customers[i].GetComponent<CustomerBehavior>();
            customerBehavior.movingState = CustomerBehavior.moveStates.stop;
            emotionArray[i] = (int)customerBehavior.emotionValue;
            question1Answer[i] = customerBehavior.question1Answer;
        }
    }
}
