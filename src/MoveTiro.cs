/*
 * Moves the bullet along its local x axis at VelTiro units per second and destroys it on touching
 * DestroiBala or INIMIGO tags.
 */
using UnityEngine;

public class MoveTiro : MonoBehaviour
{
    [SerializeField]int VelTiro;
 
    [SerializeField]void Update()
    {
        
        transform.Translate(VelTiro*Time.deltaTime, 0, 0);
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag ("DestroiBala") || collision.gameObject.CompareTag ("INIMIGO")){
        Destroy(gameObject);
        }
    }
}
