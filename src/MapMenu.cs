/*
 * Button handlers that each load one scene by name: the home screen, one of three worlds, or the
 * shop. The names must match scenes in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapMenu : MonoBehaviour
{
    public void gotoHomeScreen()
    {
        SceneManager.LoadScene("Home Screen");
    }

    public void gotoWorld1()
    {
        SceneManager.LoadScene("World 1");
    }
    public void gotoWorld2()
    {
        SceneManager.LoadScene("World 2");
    }

    public void gotoWorld3()
    {
        SceneManager.LoadScene("World 3");
    }

    public void gotoShop()
    {
        SceneManager.LoadScene("Shop Screen");
    }
}
