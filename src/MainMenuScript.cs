using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    /// <summary>
    /// Static so it survives scene reloads and the music starts only once per run.
    /// </summary>
    public static bool musicPlayed;
    public GameObject mainMenuScreen;
    public GameObject controlsScreen;
    public GameObject creditsScreen;
    public GameObject creditsScroll;

    // Start is called before the first frame update
    void Start()
    {
        if(musicPlayed == false)
        {
            gameObject.GetComponent<AudioSource>().Play();
            musicPlayed = true;
        } 
    }

    void Awake(){
        // Keeps the first copy, whose music plays, across scene loads; a copy made when the menu
        // scene loads again stays with that scene.
        if(musicPlayed == false)
        {
            DontDestroyOnLoad(gameObject);
        }
    }

    public void playGame()
    {
        SceneManager.LoadScene("Map Screen");
    }

    public void exitGame()
    {
        Application.Quit();
    }

    public void gotoMainMenu()
    {
        mainMenuScreen.SetActive(true);
        controlsScreen.SetActive(false);
        creditsScreen.SetActive(false);
    }

    public void gotoEncyclopedia()
    {
        SceneManager.LoadScene("Encyclopedia");
    }

    public void gotoControls()
    {
        mainMenuScreen.SetActive(false);
        controlsScreen.SetActive(true);
        creditsScreen.SetActive(false);
    }

    public void gotoCredits()
    {
        // Resets the credits scroll to its start position each time the credits open.
        creditsScroll.transform.position = new Vector3(transform.position.x-100, 600, 0);
        mainMenuScreen.SetActive(false);
        controlsScreen.SetActive(false);
        creditsScreen.SetActive(true);
    }

    public void appQuit()
    {
        Application.Quit();
    }
}
