/*
 * Loads the bonus minigame scene when G is pressed while any collider overlaps this object's 2D
 * trigger; entering arms the key and leaving disarms it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BonusMinigameEntry : MonoBehaviour
{
    private bool canEnterBonusMinigame = false;

    // Update is called once per frame
    void Update()
    {
        if (canEnterBonusMinigame == true && Input.GetKeyDown(KeyCode.G)){
            SceneManager.LoadScene("Bonus Minigame");
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        canEnterBonusMinigame = true;
    }

    private void OnTriggerExit2D(Collider2D collision) {
        canEnterBonusMinigame = false;
    }
}
