using UnityEngine;
using UnityEngine.SceneManagement;

public class exit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Called from a UI button; loads the scene named "Menu".
    /// </summary>
    public void LoadGame()
    {
        SceneManager.LoadScene("Menu");
    }
}
