/*
 * Holds the shared shot value Balacerto, rolled to 1..9 in Start and rerolled by enemy hits, and
 * shows it as two digits every frame.
 */
using UnityEngine;

public class RandomN : MonoBehaviour
{
    public static RandomN instance;
    public TextMesh NPlayer;
    public int Balacerto;
    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    void Start()
    {
        Balacerto = Random.Range(1, 10);
    }
    void Update()
    {
        NPlayer.text = Balacerto.ToString("00");
    }
}
