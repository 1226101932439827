using UnityEngine;

/// <summary>
/// Stores its own y position once in Start; material is only kept as a field.
/// </summary>
public class sugarlocate : MonoBehaviour
{
    public Material material;
    public float locateY;
    // Start is called before the first frame update
    void Start()
    {
        locateY = this.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
