/*
 * Button handlers for a menu: load the scene named in cena, show or hide OptionsPanel, or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    public string cena;
    public GameObject OptionsPanel;

    public void StartGame(){

       SceneManager.LoadScene(cena);
    }

    public void ShowOptions(){
        OptionsPanel.SetActive(true);
    }

    public void BackToMenu(){
        OptionsPanel.SetActive(false);
    }

    public void QuitGame(){
        Application.Quit();
    }
}
