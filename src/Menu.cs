using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//Classe usada no começo apenas para acessar o menu do jogo
public class Menu : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
        // The cursor may have been hidden by a level, so returning to the menu shows it again.
        Cursor.visible = true;
    }

    //Botão leva a cena seguinte
    public void startGame()
    {
        Debug.Log("Start Game");
        // Build order matters: the first level must come right after this scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    //Fecha o jogo
    public void exitGame()
    {
        Debug.Log("Exit Game");
        Application.Quit();
    }

    //Retorna ao menu do jogo
    public void inicioGame()
    {
        Debug.Log("Play Again");
        // Loads by name, so the menu scene must stay named "Menu".
        SceneManager.LoadScene("Menu");
    }

}
