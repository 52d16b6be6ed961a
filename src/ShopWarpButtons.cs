using UnityEngine;
using UnityEngine.SceneManagement;

public class ShopWarpButtons : MonoBehaviour
{
    // Se regresa a la pantalla de inicio
    public void gotoMainMenu()
    {
        SceneManager.LoadScene("Home Screen");
    }

    // Se sale a la pantalla de mapa
    public void gotoMap()
    {
        SceneManager.LoadScene("Map Screen");
    }

    // Se sale a la pantalla de bote
    public void gotoBoat()
    {
        // Tells the boat scene the player arrived from the shop; RibbonScript clears it for trips
        // from a world.
        BoatScreenButtons.isFromShop = true;
        SceneManager.LoadScene("Boat Scene");
    }
}
