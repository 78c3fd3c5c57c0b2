using UnityEngine;

/// <summary>
/// Placeholder component with empty Start and Update methods.
/// </summary>
public class BarSync : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
