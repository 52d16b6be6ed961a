using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Pause and navigation buttons for a world scene, and records which world the player left from.
/// </summary>
public class RibbonScript : MonoBehaviour
{
    // Se llama al objeto de pausa
    public GameObject pauseScreen;

    // Guarda el mundo de origen (1, 2, 3)
    public static int originWorld;

    // Se declara el nombre de la escena actual
    private string sceneName;

    // Al iniciar la escena, este script busca el nombre de la escena actual
    private void Start()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        sceneName = currentScene.name;
    }

    // Se revisa si el usuario abre el menu de pausa presionando escape
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            pause();
    }

    // Se regresa a la pantalla de inicio
    public void gotoStartScreen()
    {
        SceneManager.LoadScene("Home Screen");
    }

    // Se sale a la pantalla de mapa
    public void gotoMapScreen()
    {
        SceneManager.LoadScene("Map Screen");
    }

    // Se sale a la pantalla de bote
    public void gotoBoatScreen()
    {
        // Clears the flag that ShopWarpButtons sets, so the boat scene does not treat this trip as
        // coming from the shop.
        BoatScreenButtons.isFromShop = false;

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

        SceneManager.LoadScene("Boat Scene");
    }

    // Se pausa el juego y se habilita el objeto pausa
    public void pause()
    {
        pauseScreen.SetActive(true);
        // A time scale of 0 freezes physics and time-scaled motion, but Update still runs, so
        // Escape stays active while paused.
        Time.timeScale = 0;
    }

    // Se despausa y se desabilitan los componentes
    public void resume()
    {
        pauseScreen.SetActive(false);
        // Restores normal time; a scene loaded from the pause menu keeps scale 0 unless resume
        // runs first.
        Time.timeScale = 1;
    }

    public int getOriginWorld()
    {
        return originWorld;
    }
}
