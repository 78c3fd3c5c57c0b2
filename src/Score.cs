using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    /// <summary>
    /// Static so any script can add points without a reference to this component.
    /// </summary>
    public static int scoreValue;
    Text score;

    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame, so changes to scoreValue show on the next frame.
        score.text = "SCORE:" + scoreValue.ToString();
    }
}
