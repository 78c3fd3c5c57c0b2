/*
 * Reads keyboard and mouse input to move a Rigidbody2D ship, tilt it and fire Bullet prefabs, and
 * toggles a pause panel with Escape. Update calls HoraDeMover only while unpaused but checks
 * Escape every frame, so the game can be resumed. The first Move to Awake is kept in the static
 * instance.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    public static Move instance;
    [SerializeField]int Vel;
    Rigidbody2D Envato;
    Quaternion AnguloTiro;
    [SerializeField]GameObject Bullet;
    [SerializeField]Vector3 Ajuste;
    bool Atirar;
    public int Operacao;
    private bool isPaused;

    [Header("Menus")]
    public GameObject PausePanel;

    public string cena;

    public void Awake(){
        if (instance == null){
            instance = this;

        }
    }
    void Start()
    {
        // timeScale is global and survives scene loads, so this undoes a pause still set when the
        // scene was loaded.
        Time.timeScale = 1f;
       Envato = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (!isPaused){
            HoraDeMover();
        }
        if (Input.GetKeyDown(KeyCode.Escape)){
            PauseScene();
        }
        
    }
     void PauseScene(){
        if (isPaused){
            isPaused = false;
            Time.timeScale = 1f;
            PausePanel.SetActive(false);
        }else{
        isPaused = true;
        Time.timeScale = 0f;
        PausePanel.SetActive(true);
        }
    }

    void HoraDeMover(){
        
        // Up is checked before down, so holding both moves up; the horizontal block below always
        // sets rotation, so the final tilt depends on horizontal input only.
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.Keypad8))
        {
            Envato.velocity = new Vector2(Envato.velocity.x, Vel);
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else{
            if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.Keypad2))
            {
                Envato.velocity = new Vector2(Envato.velocity.x, -Vel);
                
            }
            else{
                Envato.velocity = new Vector2(Envato.velocity.x, 0);    
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }
        // Right wins over left; every branch sets AnguloTiro, so a shot in the same call aims 90
        // degrees with no horizontal input, 75 moving right, 105 moving left.
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.Keypad6))
        {
            Envato.velocity = new Vector2(Vel, Envato.velocity.y);
            transform.rotation = Quaternion.Euler(0, 0, 350);
            AnguloTiro = Quaternion.Euler(0, 0, 75);
        }
        else{
            if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.Keypad4))
            {
                Envato.velocity = new Vector2(-Vel, Envato.velocity.y);    
                transform.rotation = Quaternion.Euler(0, 0, 10);
                AnguloTiro = Quaternion.Euler(0, 0, 105);
            }
            else{
                Envato.velocity = new Vector2(0, Envato.velocity.y);    
                transform.rotation = Quaternion.Euler(0, 0, 0);
                AnguloTiro = Quaternion.Euler(0, 0, 90);
            }
        }

        if(Input.GetKeyDown (KeyCode.KeypadMinus) || Input.GetKeyDown (KeyCode.Minus) || Input.GetMouseButtonDown(0))
        {
            // Operacao is set before Instantiate, so it already holds 0 or 1 when the bullet
            // appears; the two fire checks are independent, so both can fire in one frame.
            Operacao = 0;
            Instantiate(Bullet, transform.position + Ajuste , AnguloTiro);
        }
        if(Input.GetKeyDown (KeyCode.KeypadPlus) || Input.GetKeyDown (KeyCode.Equals) || Input.GetMouseButtonDown(1))
        {
            Operacao = 1;
            Instantiate(Bullet, transform.position + Ajuste, AnguloTiro);
        }
    }

}
