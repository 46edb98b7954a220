using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Classe mouse faz a verificação de cada level e dá o jogo por ganho, amarra o mouse ao cursor, gera efeitos durante colisões e ajusta o tempo
public class mouse : MonoBehaviour
{

    // variáveis que testam se o jogo iniciou por completo, para evitar a ativação do mouse antes da hora.
    private bool StartGame;

    // textos dos níveis que aparecem na janela do jogo
    public Text startText, timerText, deadText;

    //controla o tempo decorrido do level
    private float score;

    public GameObject playerPrefab;

    // efeito mostrado no local da colisão
    public GameObject effect;

    public float delayEnd = 2f;
    public float delayDeath = 1.5f;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = true;
    }

    // Update is called once per frame
    void Update()
    {
        // começa o level do jogo e amarra o ponto do mouse no objeto *
        if (StartGame)
        {
            // não permite que o cursor seja mostrado durante o jogo 

            Cursor.visible = false;

            // amarra a posição do cursor do mouse na posição da tela 

            Vector2 mousePosition = Input.mousePosition;
            // ScreenToWorldPoint uses the main camera's z, so the ball keeps moving in the camera
            // plane.
            Vector2 realPosition = Camera.main.ScreenToWorldPoint(mousePosition);
            transform.position = realPosition;

            //controla o cronometro e mostra ele durante o jogo

            score += Time.deltaTime;
            // "F" gives two decimals, so 3.456 seconds shows as "Tempo: 3.46".
            timerText.text = "Tempo: " + score.ToString("F");

        }  


    }

    // delay para caso o mouse colida com a parede, mostrando a mensagem de dead, add um efeito e reinicia o jogo.
    private IEnumerator delayAfterCollision(float time)
    {
        Debug.Log("Mouse colidiu com a parede");

        deadText.text = " Você perdeu!";

        // finalizar primeiramente o jogo para parar de mexer o mouse 
        StartGame = false;

        // adiciona um efeito para o local onde o mouse colidiu
        Instantiate(effect, transform.position, Quaternion.identity);

        // desativar o mouse no jogo para mostrar o efeito
        GetComponent<SpriteRenderer>().enabled = false;
        // Reloading waits until the effect has shown; the ball stays hidden but the object keeps
        // running.
        yield return new WaitForSeconds(time);
        deadText.text = string.Empty;

        timerText.text = string.Empty;

        startText.text = "Clique na bola laranja para começar";
        // retornar o level ao mesmo
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    // testa o delay para caso o level tenha sido passado, ganhando o jogo logo após e indo ao proximo level.
    private IEnumerator delayWin(float time)
    {
        Debug.Log("Fim do Level");
        deadText.text = "Seu Tempo Record: " + score.ToString("F");

        // finalizar o jogo para ir a outro level
        this.enabled = false;

        yield return new WaitForSeconds(time);
        // The next level is the next build index, so levels must be in order in the build
        // settings.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    //testa se o mouse foi precionado para começar o jogo
    private void OnMouseDown()
    {
        Debug.Log("Começou o Game");
        startText.text = string.Empty;
        deadText.text = string.Empty;
        timerText.text = string.Empty;
        // The ball only follows the cursor after it is clicked, so the player can't start a level
        // mid-wall.
        StartGame = true;
    }

    // testa a colisão do mouse com a parede e o final do level para dar respostas a cada decisão. 
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // The timer text is hidden on any collision, not only on walls or the finish.
        timerText.enabled = false;

        // Only the object names "Final" and "Wall" count, so renaming them in a scene breaks the
        // checks.
        if (collision.gameObject.name == "Final")
        {
            StartCoroutine(delayWin(delayEnd));


        }

        if (collision.gameObject.name == "Wall")
        {
            StartCoroutine(delayAfterCollision(delayDeath));          

        }      

    }
}
