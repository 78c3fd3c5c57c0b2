/*
 * Moves an enemy sideways and spawns one of three prefabs at its position every 100th LateUpdate;
 * triggers tagged CIMA and BAIXO flip its horizontal direction.
 */
using UnityEngine;

public class Inimigos : MonoBehaviour
{
    Rigidbody2D CriarRB;
    [SerializeField]float velocidade;
    [SerializeField]GameObject Ini1;
    [SerializeField]GameObject Ini2;
    [SerializeField]GameObject Ini3;
    int cont ;
    int alea ;

    void Start()
    {
        CriarRB = GetComponent<Rigidbody2D>();
        // Starts moving toward negative x at velocidade, keeping the current y velocity.
        CriarRB.velocity = new Vector2(-velocidade, CriarRB.velocity.y);
    }

    void LateUpdate()
    {
        cont++;
        if (cont >= 100){
            cont = 0;
            // alea is 0 to 9, so default never runs; Ini1 has 5 in 10 odds, Ini2 3, Ini3 2.
            alea = Random.Range(0,10);
        switch (alea)
        {
            case 0: Instantiate(Ini1, transform.position, Quaternion.identity); break;
            case 1: Instantiate(Ini1, transform.position, Quaternion.identity); break;
            case 2: Instantiate(Ini1, transform.position, Quaternion.identity); break;
            case 3: Instantiate(Ini1, transform.position, Quaternion.identity); break;
            case 4: Instantiate(Ini1, transform.position, Quaternion.identity); break;
            case 5: Instantiate(Ini2, transform.position, Quaternion.identity); break;
            case 6: Instantiate(Ini2, transform.position, Quaternion.identity); break;
            case 7: Instantiate(Ini2, transform.position, Quaternion.identity); break;
            case 8: Instantiate(Ini3, transform.position, Quaternion.identity); break;
            case 9: Instantiate(Ini3, transform.position, Quaternion.identity); break;
            default: Instantiate(Ini1, transform.position, Quaternion.identity); break;
        }
        }
    }

    /// <summary>
    /// CIMA sends it toward positive x and BAIXO toward negative x; y velocity is left unchanged in
    /// both.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision){
        if (collision.gameObject.CompareTag ("CIMA")){
        CriarRB.velocity = new Vector2(velocidade, CriarRB.velocity.y);
        }
        if (collision.gameObject.CompareTag ("BAIXO")){
        CriarRB.velocity = new Vector2(-velocidade, CriarRB.velocity.y);
        }
    }
}
