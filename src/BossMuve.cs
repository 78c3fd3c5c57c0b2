/*
 * Drives a boss that wanders the screen: it starts heading down, and every 100th LateUpdate it
 * spawns one of three prefabs at its position and picks a new random heading. Entering a trigger
 * tagged as one of four edges picks a heading pointing away from that edge. Each heading change
 * sets velocity and z rotation together. The N and M keys switch an animation and collisions
 * between two physics layers, and the boss explodes once Vida reaches zero.
 */
using UnityEngine;

public class BossMuve : MonoBehaviour
{
    Rigidbody2D CriarRB;
    [SerializeField]GameObject Ini1;
    [SerializeField]GameObject Ini2;
    [SerializeField]GameObject Ini3;
    /// <summary>
    /// cont counts LateUpdate calls since the last spawn; alea through alea5 only hold the latest
    /// random pick of their switch.
    /// </summary>
    int cont ;
    int alea ;
    int alea1 ;
    int alea2 ;
    int alea3 ;
    int alea4 ;
    int alea5 ;
    /// <summary>
    /// Vel is the speed along each axis, so a diagonal like (-Vel, +Vel) moves faster overall,
    /// about 7.07 units per second when Vel is 5.
    /// </summary>
    float Vel;
    float Vida;
    [SerializeField]GameObject Explosao;
    [SerializeField]GameObject AudioExplo;
    Rigidbody2D BossRB;
    Animator BossAnim;

    void Start()
    {
        Vel = 5;
        Vida = 150;
        BossRB = GetComponent<Rigidbody2D>();
        BossAnim = GetComponent<Animator>();
        // Start faces -90 degrees and moves down at Vel, keeping whatever x velocity the body has.
        transform.rotation = Quaternion.Euler(0, 0, -90);
        BossRB.velocity = new Vector2(BossRB.velocity.x, -Vel);
    }


    void LateUpdate()
    {
        // Counting frames ties the period to frame rate: at 60 frames per second, 100 calls take
        // about 1.7 seconds.
        cont++;
        if (cont>= 100){
        // Integer Random.Range excludes the upper bound, so alea is 0 to 9 and default never runs;
        // Ini1 gets 5 of 10 values, Ini2 3, Ini3 2.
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

        // Same condition as the spawn block, which does not reset cont, so both blocks run on the
        // same frame; resetting earlier would keep this block from ever firing.
        if (cont >= 100){
            cont = 0;
        // alea1 is 0 to 7; cases 0 to 5 all move upward, e.g. case 3 with Vel 5 gives velocity (5,
        // 2.5) and rotation 30.
        alea1 = Random.Range(0,8);
        switch (alea1)
        {
            case 0: BossRB.velocity = new Vector2(-Vel, +Vel); transform.rotation = Quaternion.Euler(0, 0, 135); break;
            case 1: BossRB.velocity = new Vector2(+Vel, +Vel); transform.rotation = Quaternion.Euler(0, 0, 45); break;
            case 2: BossRB.velocity = new Vector2(-Vel, 0.5f*Vel); transform.rotation = Quaternion.Euler(0, 0, 150); break;
            case 3: BossRB.velocity = new Vector2(Vel, 0.5f*Vel); transform.rotation = Quaternion.Euler(0, 0, 30); break;
            case 4: BossRB.velocity = new Vector2(-Vel, 0.8660254f*Vel); transform.rotation = Quaternion.Euler(0, 0, 120); break;
            case 5: BossRB.velocity = new Vector2(Vel, 0.8660254f*Vel); transform.rotation = Quaternion.Euler(0, 0, 60); break;
            // Cases 6 and 7 only replace y velocity, so x velocity from the previous heading
            // carries over while rotation points straight down or up.
            case 6: BossRB.velocity = new Vector2(BossRB.velocity.x, -Vel); transform.rotation = Quaternion.Euler(0, 0, -90); break;
            case 7: BossRB.velocity = new Vector2(BossRB.velocity.x, +Vel); transform.rotation = Quaternion.Euler(0, 0, 90); break;
            default: BossRB.velocity = new Vector2(-Vel, +Vel); transform.rotation = Quaternion.Euler(0, 0, 135); break;
        }
        }
    }

    void Update()
    {
        // IgnoreLayerCollision affects the whole 2D physics world, not just this boss; N turns
        // collisions between layers 8 and 9 off and M turns them back on.
        if(Input.GetKeyDown (KeyCode.N)){
            BossAnim.Play("Anima3DI");
            Physics2D.IgnoreLayerCollision(8, 9, true);
        }
        if(Input.GetKeyDown (KeyCode.M)){
            BossAnim.Play("Anima3DV");
            Physics2D.IgnoreLayerCollision(8, 9, false);
        }
        // Destroy takes effect at the end of the frame, so transform.position is still valid for
        // the two Instantiate calls after it.
        if (Vida <= 0){
            Destroy(gameObject);
            Instantiate(Explosao, transform.position, Quaternion.identity);
            Instantiate(AudioExplo, transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Each edge picks from six headings pointing away from it: Baixo gives positive y, Cima
    /// negative y, Direita negative x, Esquerda positive x; Random.Range(0,6) yields 0 to 5, so no
    /// default is reached.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag ("Baixo")){
            alea2 = Random.Range(0,6);
        switch (alea2)
        {
            case 0: BossRB.velocity = new Vector2(-Vel, +Vel); transform.rotation = Quaternion.Euler(0, 0, 135); break;
            case 1: BossRB.velocity = new Vector2(+Vel, +Vel); transform.rotation = Quaternion.Euler(0, 0, 45); break;
            case 2: BossRB.velocity = new Vector2(-Vel, 0.5f*Vel); transform.rotation = Quaternion.Euler(0, 0, 150); break;
            case 3: BossRB.velocity = new Vector2(Vel, 0.5f*Vel); transform.rotation = Quaternion.Euler(0, 0, 30); break;
            case 4: BossRB.velocity = new Vector2(-Vel, 0.8660254f*Vel); transform.rotation = Quaternion.Euler(0, 0, 120); break;
            case 5: BossRB.velocity = new Vector2(Vel, 0.8660254f*Vel); transform.rotation = Quaternion.Euler(0, 0, 60); break;
            default: BossRB.velocity = new Vector2(-Vel, +Vel); transform.rotation = Quaternion.Euler(0, 0, 135); break;
        }
        }
        if (collision.gameObject.CompareTag ("Direita")){
            alea3 = Random.Range(0,6);
        switch (alea3)
        {
            case 0: BossRB.velocity = new Vector2(-Vel, +Vel); transform.rotation = Quaternion.Euler(0, 0, +135); break;
            case 1: BossRB.velocity = new Vector2(-Vel, -Vel); transform.rotation = Quaternion.Euler(0, 0,-135); break;
            case 2: BossRB.velocity = new Vector2(-Vel, 0.5f*Vel); transform.rotation = Quaternion.Euler(0, 0, 150); break;
            case 3: BossRB.velocity = new Vector2(-Vel, -0.5f*Vel); transform.rotation = Quaternion.Euler(0, 0,-150); break;
            case 4: BossRB.velocity = new Vector2(-Vel, 0.8660254f*Vel); transform.rotation = Quaternion.Euler(0, 0, 120); break;
            case 5: BossRB.velocity = new Vector2(-Vel, -0.8660254f*Vel); transform.rotation = Quaternion.Euler(0, 0,-120); break;
            default: BossRB.velocity = new Vector2(-Vel, +Vel); transform.rotation = Quaternion.Euler(0, 0, 135); break;
        }
        }
        // Esquerda headings mirror the Direita ones left to right, e.g. 135 becomes 45.
        if (collision.gameObject.CompareTag ("Esquerda")){
            alea4 = Random.Range(0,6);
        switch (alea4)
        {
            case 0: BossRB.velocity = new Vector2(+Vel, +Vel); transform.rotation = Quaternion.Euler(0, 0, 45); break;
            case 1: BossRB.velocity = new Vector2(+Vel, -Vel); transform.rotation = Quaternion.Euler(0, 0, -45); break;
            case 2: BossRB.velocity = new Vector2(+Vel, 0.5f*Vel); transform.rotation = Quaternion.Euler(0, 0, 30); break;
            case 3: BossRB.velocity = new Vector2(+Vel, -0.5f*Vel); transform.rotation = Quaternion.Euler(0, 0, -30); break;
            case 4: BossRB.velocity = new Vector2(+Vel, 0.8660254f*Vel); transform.rotation = Quaternion.Euler(0, 0, 60); break;
            case 5: BossRB.velocity = new Vector2(+Vel, -0.8660254f*Vel); transform.rotation = Quaternion.Euler(0, 0, -60); break;
            default: BossRB.velocity = new Vector2(+Vel, +Vel); transform.rotation = Quaternion.Euler(0, 0, 45); break;
        }
        }
        // Cima headings mirror the Baixo ones top to bottom, with each rotation negated.
        if (collision.gameObject.CompareTag ("Cima")){
            alea5 = Random.Range(0,6);
        switch (alea5)
        {
            case 0: BossRB.velocity = new Vector2(-Vel, -Vel); transform.rotation = Quaternion.Euler(0, 0, -135); break;
            case 1: BossRB.velocity = new Vector2(+Vel, -Vel); transform.rotation = Quaternion.Euler(0, 0, -45); break;
            case 2: BossRB.velocity = new Vector2(-Vel, -0.5f*Vel); transform.rotation = Quaternion.Euler(0, 0, -150); break;
            case 3: BossRB.velocity = new Vector2(+Vel, -0.5f*Vel); transform.rotation = Quaternion.Euler(0, 0, -30); break;
            case 4: BossRB.velocity = new Vector2(-Vel, -0.8660254f*Vel); transform.rotation = Quaternion.Euler(0, 0, -120); break;
            case 5: BossRB.velocity = new Vector2(+Vel, -0.8660254f*Vel); transform.rotation = Quaternion.Euler(0, 0, -60); break;
            default: BossRB.velocity = new Vector2(-Vel, -Vel); transform.rotation = Quaternion.Euler(0, 0, -135); break;
        }
        }
    }
}
