/*
 * Tracks player health, mirrors it on two LifeBar displays and loads the GameOver scene once it
 * drops below one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerLife : MonoBehaviour
{
    public int maxHealth = 5;
    public int currentHealth;
    public LifeBar healthBar;
    public LifeBar syncBar;
    
    // Start is called before the first frame update
    void Start()
    {
        currentHealth = maxHealth;
        healthBar.SetMaxHealth(maxHealth);
        syncBar.SetMaxHealth(maxHealth);
    }

    void TakeDamage(int damage)
    {
        currentHealth -= damage;

        healthBar.SetHealth(currentHealth);
        syncBar.SetHealth(currentHealth);

        // With maxHealth 5 and one point lost per INIMIGO contact, the fifth contact brings health
        // to 0 and loads GameOver.
        if(currentHealth < 1)
        {
            SceneManager.LoadScene("GameOver");
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("INIMIGO"))
        {        
            TakeDamage(1);
        }
    }
}
