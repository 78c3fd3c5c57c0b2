/*
 * Moves an enemy that starts heading straight down at an Inspector-set speed. On each trigger
 * contact, it either removes itself or turns to a random new heading. A DESTROI.I contact destroys
 * it. INIMIGO contacts draw from eight headings, while Baixo, Direita, Esquerda and Cima contacts
 * draw from six that all share one sign of y or x. Each heading sets the Rigidbody2D velocity and
 * a Z rotation in the same quadrant, and the wall branches log the chosen case number.
 */
using UnityEngine;

public class MuveViaoIni : MonoBehaviour
{
    /// <summary>
    /// Speed unit for every velocity. It comes from the Inspector, so a value of 0 leaves the enemy
    /// motionless even after contacts. With Vel 2, the diagonal cases give (±2, ±2).
    /// </summary>
    [SerializeField] private float Vel;
    float Vida;
    [SerializeField] private GameObject Explosao;
    [SerializeField] private GameObject AudioExplo;
    Rigidbody2D IniRB;
    
    int cont;
    int alea;
    // Start is called before the first frame update
    void Start()
    {
        // Cached once here, because every collision branch writes its velocity.
        IniRB = GetComponent<Rigidbody2D>();

        // Turns to -90 degrees to match the downward start. Only y is set, so whatever horizontal
        // speed the body had is kept.
        transform.rotation = Quaternion.Euler(0,0, -90);
        IniRB.velocity = new Vector2(IniRB.velocity.x, -Vel);

        Vida = Random.Range(1, 50);
        
    }
    void Update()
    {
        
    }

    /// <summary>
    /// Called by Unity's 2D physics for trigger contacts. Each tag test is independent, and only
    /// the one matching the other object's tag runs.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Leaves without any explosion or score. The later tag checks still run in this call, but
        // none can match.
        if (collision.gameObject.CompareTag("DESTROI.I"))
        {
            Destroy(gameObject);

        }

        //SEQUÊNCIA DAS FUNÇÕES APÓS A COLISÃO

        //COM INIMIGO
        //------------------------------------------------------------------------------
        if (collision.gameObject.CompareTag("INIMIGO"))
        {
            // Integer Random.Range excludes 8, giving cases 0 to 7: six angled headings plus two
            // straight vertical ones.
            alea = Random.Range(0, 8);

            switch (alea)
            {

                case 0:
                    // Each case pairs velocity and rotation in the same quadrant. For example,
                    // case 2 with Vel 2 gives (-2, 1) and 150 degrees.
                    IniRB.velocity = new Vector2(-Vel, Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 135);
                    break;
                case 1:
                    IniRB.velocity = new Vector2(Vel, Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 45);
                    break;

                case 2:
                    IniRB.velocity = new Vector2(-Vel, 0.5f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 150);
                    break;
                case 3:
                    IniRB.velocity = new Vector2(Vel, 0.5f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 30);
                    break;
                case 4:
                    IniRB.velocity = new Vector2(-Vel, 0.8660254f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 120);
                    break;
                case 5:
                    IniRB.velocity = new Vector2(Vel, 0.8660254f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 60);

                    break;
                case 6:
                    // Keeps the current horizontal speed and sets only y, turning to -90 here and
                    // to 90 in case 7.
                    IniRB.velocity = new Vector2(IniRB.velocity.x, -Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -90);
                    break;
                case 7:
                    IniRB.velocity = new Vector2(IniRB.velocity.x, Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 90);
                    break;

                default:
                    IniRB.velocity = new Vector2(-Vel, Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 135);
                    break;
            }
        }

        //------------------------------------------------------------------------------
        //COM BAIXO
        if (collision.gameObject.CompareTag("Baixo"))
        {
            // Six cases, 0 to 5, all with positive y, so a Baixo contact sends the enemy upward,
            // angled left or right.
            alea = Random.Range(0, 6);
            // Writes the chosen case number to the Unity console. Each wall branch does the same.
            print(alea);
            switch (alea)
            {

                case 0:
                    IniRB.velocity = new Vector2(-Vel, Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 135);
                    break;
                case 1:
                    IniRB.velocity = new Vector2(Vel, Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 45);
                    break;

                case 2:
                    IniRB.velocity = new Vector2(-Vel, 0.5f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 150);
                    break;
                case 3:
                    IniRB.velocity = new Vector2(Vel, 0.5f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 30);
                    break;
                case 4:
                    IniRB.velocity = new Vector2(-Vel, 0.8660254f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 120);
                    break;
                case 5:
                    IniRB.velocity = new Vector2(Vel, 0.8660254f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 60);

                    break;
                default:
                    IniRB.velocity = new Vector2(-Vel, Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 135);
                    break;
            }

        }
        //-----------------------------------------------------------------------------
        //COM DIREITA
        if (collision.gameObject.CompareTag("Direita"))
        {
            // All six cases use x = -Vel, so after Direita the enemy moves left, with y chosen
            // among ±Vel, ±0.5·Vel and ±0.866·Vel.
            alea = Random.Range(0, 6);
            print(alea);

            switch (alea)
            {

                case 0:
                    IniRB.velocity = new Vector2(-Vel, Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 135);
                    break;
                case 1:
                    IniRB.velocity = new Vector2(-Vel, -Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -135);
                    break;

                case 2:
                    IniRB.velocity = new Vector2(-Vel, 0.5f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 150);
                    break;
                case 3:
                    IniRB.velocity = new Vector2(-Vel, -0.5f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -150);
                    break;
                case 4:
                    IniRB.velocity = new Vector2(-Vel, 0.8660254f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 120);
                    break;
                case 5:
                    IniRB.velocity = new Vector2(-Vel, -0.8660254f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -120);

                    break;
                default:
                    IniRB.velocity = new Vector2(-Vel, Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 135);
                    break;
            }
        }
        //--------------------------------------------------------------------------------------
        //COM ESQUERDA
        if (collision.gameObject.CompareTag("Esquerda"))
        {
            // All six cases use x = +Vel, mirroring the Direita set, so after Esquerda the enemy
            // moves right. For example, case 3 with Vel 2 gives (2, -1) at -30 degrees.
            alea = Random.Range(0, 6);
            print(alea);

            switch (alea)
            {

                case 0:
                    IniRB.velocity = new Vector2(Vel, Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 45);
                    break;
                case 1:
                    IniRB.velocity = new Vector2(Vel, -Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -45);
                    break;

                case 2:
                    IniRB.velocity = new Vector2(Vel, 0.5f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 30);
                    break;
                case 3:
                    IniRB.velocity = new Vector2(Vel, -0.5f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -30);
                    break;
                case 4:
                    IniRB.velocity = new Vector2(Vel, 0.8660254f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 60);
                    break;
                case 5:
                    IniRB.velocity = new Vector2(Vel, -0.8660254f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -60);

                    break;
                default:
                    IniRB.velocity = new Vector2(Vel, Vel);
                    transform.rotation = Quaternion.Euler(0, 0, 45);
                    break;
            }

        }

        //--------------------------------------------------------------------------------------
        //COM CIMA

        if (collision.gameObject.CompareTag("Cima"))
        {
            // Every case has a negative y, so a Cima contact sends the enemy downward, angled left
            // or right.
            alea = Random.Range(0, 6);
            print(alea);
            switch (alea)
            {

                case 0:
                    IniRB.velocity = new Vector2(-Vel, -Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -135);
                    break;

                case 1:
                    IniRB.velocity = new Vector2(Vel, -Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -45);
                    break;

                case 2:
                    IniRB.velocity = new Vector2(-Vel, -0.5f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -150);
                    break;
                case 3:
                    IniRB.velocity = new Vector2(Vel, -0.5f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -30);
                    break;
                case 4:
                    IniRB.velocity = new Vector2(-Vel, -0.8660254f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -120);
                    break;
                case 5:
                    IniRB.velocity = new Vector2(Vel, -0.8660254f * Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -60);

                    break;
                default:
                    IniRB.velocity = new Vector2(-Vel, -Vel);
                    transform.rotation = Quaternion.Euler(0, 0, -135);
                    break;
            }

        }

    }
}
