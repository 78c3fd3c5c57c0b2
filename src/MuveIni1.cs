/*
 * Drives one enemy that carries a signed number, drifts around the play area and is destroyed when
 * shots bring that number to exactly zero. Start picks the number and sends the enemy downward.
 * Update mirrors the number into Vida and the TextMesh, handles the zero case and clamps the
 * range. OnTriggerEnter2D changes the number on shots and picks a new random heading on contact
 * with other enemies or tagged borders, setting velocity and rotation together. Shots read the
 * shared Move.instance.Operacao and RandomN.instance.Balacerto, and each hit rerolls Balacerto.
 */
using UnityEngine;

public class MuveIni1 : MonoBehaviour {

    /// <summary>
    /// Set by the first MuveIni1 to run Awake; later instances leave it pointing at that first one.
    /// </summary>
    public static MuveIni1 instance;
    /// <summary>
    /// Float copy of Nnimigo, refreshed every frame in Update and used for the zero test.
    /// </summary>
    public float Vida;

    [SerializeField] private GameObject Explosao;
    [SerializeField] private GameObject AudioExplo;

    Rigidbody2D IniRB;
    /// <summary>
    /// Speed unit for every heading below. With 1, a diagonal (Vel, Vel) moves at about 1.41 units
    /// per second, while (Vel, 0.5f * Vel) moves at about 1.12, so speed varies with the chosen
    /// heading.
    /// </summary>
    private float Vel = 1f;
    private int cont;
    private int alea;
    private int aleat;
    public TextMesh NIni;
    /// <summary>
    /// The enemy's signed number. Update keeps it within -15..15, Start never leaves it at 0, and
    /// reaching 0 destroys the enemy.
    /// </summary>
    public int Nnimigo;

    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        // A Rigidbody2D on the same object is required, since Start and every heading change write
        // to IniRB.
        IniRB = GetComponent<Rigidbody2D>();

        transform.rotation = Quaternion.Euler(0, 0, -90);

        // Only the vertical part is set, so the enemy starts moving down at Vel and keeps whatever
        // horizontal velocity the body already has.
        IniRB.velocity = new Vector2(IniRB.velocity.x, -Vel);

        // The integer overload of Random.Range excludes the upper bound, so this yields 1..15.
        Nnimigo = UnityEngine.Random.Range(1, 16);

        // 0 or 1 picks the sign: for example 7 stays 7 or becomes -7, so the result is in -15..-1
        // or 1..15 and never 0.
        aleat = UnityEngine.Random.Range(0, 2);
        if (aleat == 0)
        {
            Nnimigo = Nnimigo;
        }
        if (aleat == 1)
        {
            Nnimigo = -Nnimigo;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Copied before the test so the check below sees any change that a trigger made since the
        // last frame.
        Vida = Nnimigo;
        NIni.text = Nnimigo.ToString("0");

        // Destroy is deferred until the end of the frame, so the explosion and sound prefabs can
        // still spawn at this position afterwards. Example: Nnimigo -4 hit while Operacao is 1
        // with Balacerto 4 becomes 0, and this frame removes the enemy and adds 10 to
        // Score.scoreValue.
        if (Vida == 0)
        {
            Destroy(this.gameObject);
            Instantiate(Explosao, transform.position, Quaternion.identity);
            Instantiate(AudioExplo, transform.position, Quaternion.identity);
            Score.scoreValue += 10;
        }

        // The clamp runs after the text was written, so a value pushed past the limit shows for
        // one frame. For example, 13 hit with Operacao 1 and Balacerto 5 reads 18, then is set to
        // 15.
        if (Nnimigo > 15)
        {
            Nnimigo = 15;

        }
        if (Nnimigo < -15)
        {
            Nnimigo = -15;

        }

    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Operacao 0 subtracts Balacerto and 1 adds it; any other value leaves the number
        // unchanged. Balacerto is rerolled to 1..9 right after it is applied, and because
        // RandomN.instance is shared, the next shot at any enemy uses the new value.
        if (collision.gameObject.CompareTag("TIRO"))
        {
            if (Move.instance.Operacao == 0)
            {
                    Nnimigo -= RandomN.instance.Balacerto;
                    RandomN.instance.Balacerto = UnityEngine.Random.Range(1, 10);
            }
            if (Move.instance.Operacao == 1)
            {
                    Nnimigo += RandomN.instance.Balacerto;
                    RandomN.instance.Balacerto = UnityEngine.Random.Range(1, 10);
            }
        }

        // Removes the enemy with no explosion, sound or score.
        if (collision.gameObject.CompareTag("DESTROI.I"))
        {
            Destroy(this.gameObject);
        }

        // Each tag test is a separate if, but a collider has one tag, so only one branch runs per
        // contact. Touching another enemy draws 0..7. Cases 0-5 move upward to the left or right,
        // while 6 and 7 keep the current horizontal speed and go straight down or straight up.
        if (collision.gameObject.CompareTag("INIMIGO"))
        {
            alea = UnityEngine.Random.Range(0, 8);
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
                case 6:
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
        // After a "Baixo" contact every choice has a positive vertical part, so the enemy always
        // moves up, randomly to the left or right.
        if (collision.gameObject.CompareTag("Baixo"))
        {
            alea = UnityEngine.Random.Range(0, 6);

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
        // After a "Direita" contact every choice has horizontal part -Vel, so the enemy always
        // moves left, with three choices upward and three downward.
        if (collision.gameObject.CompareTag("Direita"))
        {
            alea = UnityEngine.Random.Range(0, 6);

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
        // Left wall: every heading has horizontal part +Vel, so the enemy always turns right.
        if (collision.gameObject.CompareTag("Esquerda"))
        {
            alea = UnityEngine.Random.Range(0, 6);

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
        // After a "Cima" contact every choice has a negative vertical part, so the enemy always
        // moves down, randomly to the left or right.
        if (collision.gameObject.CompareTag("Cima"))
        {
            alea = UnityEngine.Random.Range(0, 6);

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
