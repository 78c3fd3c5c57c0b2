using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       // Reset here because the score is static and would otherwise carry into the next run.
       Score.scoreValue = 0;
    }

    /// <summary>
    /// Called from a UI button; returns to the scene named "Start".
    /// </summary>
    public void LoadScene(){
        SceneManager.LoadScene("Start");
    }
}
