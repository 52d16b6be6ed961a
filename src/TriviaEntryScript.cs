using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens the trivia scene when G is pressed near the crab, but only after at least one sea creature
/// has been met.
/// </summary>
public class TriviaEntryScript : MonoBehaviour
{
    // Se declaran los objetos
    public GameObject triviaCrab;

    // Se declaran los sprites asociados al cambio de estado del cangrejo que inicia trivias
    public Sprite triviaCrabNormal;
    public Sprite triviaCrabClose;

    // Se comprueba si el cangrejo trivia está cerca
    private bool canEnterTrivia;

    // Se guarda el mundo de origen
    // 0 = No definido
    // 1 = World 1
    // 2 = World 2
    // 3 = World 3
    public static int originWorld;

    // Se declara el nombre de la escena actual
    private string sceneName;

    // Al iniciar la escena, este script busca el nombre de la escena actual
    void Start()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        sceneName = currentScene.name;
    }

    // En caso de que se cumplan las condiciones, se presiona la tecla G para entrar a la pantalla de trivia
    private void Update()
    {
        // All three conditions must hold; pressing G before meeting any creature does nothing.
        if (canEnterTrivia && Input.GetKeyDown(KeyCode.G) && PlayerDatabase.isEverInteracted())
        {
            // Any scene name other than World 1-3 leaves the value from an earlier entry
            // unchanged.
            if (sceneName == "World 1")
            {
                originWorld = 1;
            }
            else if (sceneName == "World 2") 
            {
                originWorld = 2;
            }
            else if (sceneName == "World 3") 
            {
                originWorld = 3;
            }

            SceneManager.LoadScene("Trivia");
        }
    }

    // Si el estado del personaje cambia por la cercania al cangrejo de trivia, el cangrejo cambia sprite y la variable que define
    // si es posible entrar a la pantalla se vuelve verdadera
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The trigger reacts to any collider, not only the player's.
        triviaCrab.GetComponent<SpriteRenderer>().sprite = triviaCrabClose;
        canEnterTrivia = true;
    }

    // Si el estado del personaje cambia por alejarse del cangrejo de trivia, el cangrejo cambia sprite y la variable que define
    // si es posible entrar a la pantalla se vuelve falsa
    private void OnTriggerExit2D(Collider2D collision)
    {
        triviaCrab.GetComponent<SpriteRenderer>().sprite = triviaCrabNormal;
        canEnterTrivia = false;
    }
}
