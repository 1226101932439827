using UnityEngine;

/// <summary>
/// Holds a customer reference; its methods have no body.
/// </summary>
public class ShowDialog : MonoBehaviour
{
    public CustomerBehavior presentCustomer;
    // Start is called before the first frame update
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
    }

    public void GetCustomer ()
    {
    }
}
