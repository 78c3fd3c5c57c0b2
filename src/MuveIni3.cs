/*
 * Moves a numbered enemy that starts heading straight down at speed 3 and carries a random signed
 * value Nnimigo, shown on a TextMesh every frame. A TIRO hit subtracts or adds the shared
 * RandomN.instance.Balacerto, depending on Move.instance.Operacao, and then rerolls Balacerto.
 * When Update finds the value at zero, it destroys the enemy, spawns the explosion and sound
 * prefabs and adds 30 to Score.scoreValue. Contact with INIMIGO, Baixo, Direita, Esquerda or Cima
 * objects picks a random new velocity and a matching Z rotation.
 */
using UnityEngine;

public class MuveIni3 : MonoBehaviour
{
    /// <summary>
    /// Static handle to one enemy. Awake stores only the first instance that wakes while the field
    /// is null, so later enemies leave it pointing at the earlier one.
    /// </summary>
    public static MuveIni3 instance;
    /// <summary>
    /// Speed unit for every velocity set here. For example, Vel 3 makes the diagonal cases (±3, ±3)
    /// and the shallow ones (±3, ±1.5).
    /// </summary>
    float Vel = 3;
    /// <summary>
    /// Float copy of Nnimigo, refreshed at the top of every Update. The zero test reads it right
    /// after the copy, so it matches the current value.
    /// </summary>
    public float Vida;
    [SerializeField] private GameObject Explosao;
    [SerializeField] private GameObject AudioExplo;
    Rigidbody2D IniRB;
    
    int cont;
    int alea;
    int aleat;
    public TextMesh NIni;
    /// <summary>
    /// Signed enemy value: set in Start, changed by TIRO hits and clamped to -60..60 in Update.
    /// </summary>
    public int Nnimigo;

    public void Awake()
    {
        if (instance == null) 
        {
            instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // Cached once here, because every collision branch below writes its velocity.
        IniRB = GetComponent<Rigidbody2D>();

        // Faces -90 degrees to match the downward start. Only y is set to -Vel, so any horizontal
        // speed the body already had is kept.
        transform.rotation = Quaternion.Euler(0,0, -90);
        IniRB.velocity = new Vector2(IniRB.velocity.x, -Vel);

        // Integer Random.Range excludes its upper bound, so this yields 1 to 60.
        Nnimigo = Random.Range(1, 61);
        // aleat is 0 or 1, and 1 negates the value, so the start value lies in -60..-1 or 1..60
        // and is never 0.
        aleat = Random.Range(0, 2);
        if(aleat == 0) { Nnimigo = Nnimigo;  }
        if(aleat == 1) { Nnimigo = -Nnimigo; }
        
    }
    void Update()
    {
        // The "00" format pads to two digits, so 7 shows as 07 and -7 as -07.
        NIni.text = Nnimigo.ToString("00");
        Vida = Nnimigo;
        
        // Example: with value 5, Operacao 0 and Balacerto 5, a TIRO hit brings Nnimigo to 0, and
        // the next Update ends the enemy here.
        if (Vida == 0)
        {
            // Destroy takes effect at the end of the frame, so transform.position is still valid
            // for the two spawns that follow.
            Destroy(gameObject);
            Instantiate(Explosao, transform.position, Quaternion.identity);
            Instantiate(AudioExplo, transform.position, Quaternion.identity);
            // Shared static score counter, raised by 30 for each enemy that reaches zero.
            Score.scoreValue += 30;
        }
        // Clamping runs after the label and the zero test. For example, 58 plus Balacerto 9 shows
        // 67 for one frame, then is stored and shown as 60.
        if(Nnimigo > 60) { Nnimigo = 60; }
        if (Nnimigo < -60) { Nnimigo = -60; }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The colliding object has one tag, so at most one of the branches below runs per contact.
        if (collision.gameObject.CompareTag("TIRO"))
        {
            // Operacao 0 subtracts the shot value and 1 adds it. Any other Operacao leaves both
            // Nnimigo and Balacerto unchanged.
            if(Move.instance.Operacao == 0)
            {
                // Example: Nnimigo 12 with Balacerto 5 gives 7.
                Nnimigo = Nnimigo - RandomN.instance.Balacerto;
                // Rerolled to 1..9 after every hit, so the player's shown number changes with each
                // shot that lands.
                RandomN.instance.Balacerto = Random.Range(1, 10);
            }
            if (Move.instance.Operacao == 1)
            {
                // Example: Nnimigo -4 with Balacerto 4 gives 0, which triggers the death branch in
                // Update.
                Nnimigo = Nnimigo + RandomN.instance.Balacerto;
                RandomN.instance.Balacerto = Random.Range(1, 10);
            }
           

        }
        // Removes the enemy without score, explosion or sound.
        if (collision.gameObject.CompareTag("DESTROI.I"))
        {
            Destroy(gameObject);

        }

        //SEQUÊNCIA DAS FUNÇÕES APÓS A COLISÃO

        //COM INIMIGO
        //------------------------------------------------------------------------------
        if (collision.gameObject.CompareTag("INIMIGO"))
        {
            // Picks one of cases 0 to 7. Unlike the wall branches, this set mixes upward headings
            // with straight vertical ones.
            alea = Random.Range(0, 8);

            switch (alea)
            {

                case 0:
                    // Each case sets a velocity and a Z rotation in the same quadrant, for example
                    // (-3, 3) with 135 degrees.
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
                    // Cases 6 and 7 keep the current horizontal speed and set only y to -Vel or
                    // +Vel, turning to -90 or 90.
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
            // Every case here gives a positive y, so a Baixo contact sends the enemy upward,
            // angled left or right at random.
            alea = Random.Range(0, 6);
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
            // Every case here has x = -Vel, so after a Direita contact the enemy moves left,
            // angled up or down.
            alea = Random.Range(0, 6);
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
            // Every case here has x = +Vel, mirroring the Direita set, so an Esquerda contact
            // sends the enemy right.
            alea = Random.Range(0, 6);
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
            // Every case here has a negative y, so a Cima contact sends the enemy downward, angled
            // left or right.
            alea = Random.Range(0, 6);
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
