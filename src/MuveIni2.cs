/*
 * Controls one enemy whose signed number, shown in a TextMesh, is changed by shots until it
 * reaches exactly zero, at which point the enemy explodes and scores. Start chooses a number in
 * ±1..30 and sends the enemy downward at speed 2. Update copies the number into Vida, displays it,
 * handles zero and clamps it to ±30. OnTriggerEnter2D applies shots using the shared
 * Move.instance.Operacao and RandomN.instance.Balacerto, and replaces velocity and rotation with a
 * random heading when the enemy touches other enemies or tagged borders.
 */
using UnityEngine;

public class MuveIni2 : MonoBehaviour {

    /// <summary>
    /// Only the first MuveIni2 to run Awake is stored; instances created later do not replace it.
    /// </summary>
    public static MuveIni2 instance;
    /// <summary>
    /// Mirror of Nnimigo as a float, rewritten each frame before the zero check.
    /// </summary>
    public float Vida;

    [SerializeField] private GameObject Explosao;
    [SerializeField] private GameObject AudioExplo;

    Rigidbody2D IniRB;
    /// <summary>
    /// Scales every heading. With 2, (Vel, Vel) gives a speed of about 2.83 units per second and
    /// (Vel, 0.5f * Vel) about 2.24, so speed depends on the heading picked.
    /// </summary>
    private float Vel = 2f;
    private int cont;
    private int alea;
    private int aleat;
    public TextMesh NIni;
    /// <summary>
    /// Signed number shown on the enemy. It starts nonzero, is clamped to -30..30 in Update, and
    /// destroys the enemy when it equals 0.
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
        // IniRB is cached here and used by every heading change, so the object needs a
        // Rigidbody2D.
        IniRB = GetComponent<Rigidbody2D>();

        transform.rotation = Quaternion.Euler(0, 0, -90);

        // Sets only the vertical velocity to -Vel and leaves the current horizontal part as it is.
        IniRB.velocity = new Vector2(IniRB.velocity.x, -Vel);

        // The upper bound is exclusive for ints, giving 1..30.
        Nnimigo = UnityEngine.Random.Range(1, 31);

        // A draw of 0 keeps the number and 1 negates it. For example, 22 becomes -22, so starting
        // values are -30..-1 or 1..30.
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
        // Refreshed first so the zero test reflects hits applied by OnTriggerEnter2D since the
        // previous frame.
        Vida = Nnimigo;
        NIni.text = Nnimigo.ToString("0");

        // Destroy takes effect at the end of the frame, so both prefabs still spawn at this
        // transform's position. Example: Nnimigo -9 hit with Operacao 1 and Balacerto 9 gives 0,
        // and this frame adds 20 to Score.scoreValue.
        if (Vida == 0)
        {
            Destroy(this.gameObject);
            Instantiate(Explosao, transform.position, Quaternion.identity);
            Instantiate(AudioExplo, transform.position, Quaternion.identity);
            Score.scoreValue += 20;
        }

        // Clamping happens after the text update, so an overshoot is shown for one frame. For
        // example, 28 plus Balacerto 6 shows 34, then is stored as 30.
        if (Nnimigo > 30)
        {
            Nnimigo = 30;

        }
        if (Nnimigo < -30)
        {
            Nnimigo = -30;

        }
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Operacao 0 subtracts the shared Balacerto and 1 adds it; other values do nothing. Each
        // applied hit rerolls Balacerto to 1..9, which changes the value for the next shot at any
        // enemy reading RandomN.instance.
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

        // Removes the enemy silently, without the explosion, sound or score from Update. The tag
        // tests are separate ifs, but a collider has one tag, so only one branch runs per contact.
        if (collision.gameObject.CompareTag("DESTROI.I"))
        {
            Destroy(this.gameObject);
        }

        // Contact with another enemy draws 0..7. Cases 0-5 move upward and to the left or right,
        // while 6 and 7 keep the horizontal speed and head straight down or up.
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
        // Every "Baixo" choice has a positive vertical part, so the enemy always moves upward,
        // left or right at random.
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
        // Every "Direita" choice has horizontal part -Vel, so the enemy always moves left, half of
        // the choices upward and half downward.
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
        // Left wall: all headings move right.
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
        // Every "Cima" choice has a negative vertical part, so the enemy always moves downward,
        // left or right at random.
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
