/*
 * Lets the player board the boat: entering this object's 2D trigger shows the key hint and arms F,
 * leaving hides the hint and disarms it, and F while armed calls ribbonScript.gotoBoatScreen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BoatEntryScript : MonoBehaviour
{
    private bool canEnterBoat = false;
    public GameObject inputKeyGuide;
    public RibbonScript ribbonScript;

    // Start is called before the first frame update
    void Start()
    {
        inputKeyGuide.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && canEnterBoat == true){
            ribbonScript.gotoBoatScreen();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        inputKeyGuide.SetActive(true);
        canEnterBoat = true;
    }

    private void OnTriggerExit2D(Collider2D collision) {
        if (inputKeyGuide != null){
            inputKeyGuide.SetActive(false);
        }
        canEnterBoat = false;
    }
}
