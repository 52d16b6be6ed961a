/*
 * Back button loads the shop when the static isFromShop flag is set, or else the world numbered by
 * RibbonScript.originWorld; the map button loads the map scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BoatScreenButtons : MonoBehaviour
{
    public static bool isFromShop = false;

    public void backToWorld(){
        if (isFromShop == true){
            SceneManager.LoadScene("Shop Screen");
        }
        else{
            // A value other than 1, 2 or 3 matches no branch, so nothing loads.
            if (RibbonScript.originWorld == 1){
                SceneManager.LoadScene("World 1");
            }
            else if(RibbonScript.originWorld == 2){
                SceneManager.LoadScene("World 2");
            }
            else if(RibbonScript.originWorld == 3){
                SceneManager.LoadScene("World 3");
            }
        }
    }

    public void gotoMapScreen(){
        SceneManager.LoadScene("Map Screen");
    }
}
