/*
 * Destroys its own GameObject 0.6 seconds after Start; Invoke finds Deletar by name.
 */
using UnityEngine;

public class Deleta : MonoBehaviour
{
    void Start()
    {
      Invoke ("Deletar", 0.6f);
    }
    void Deletar(){
        Destroy(gameObject);
    }
}
