/*
 * Makes a trash piece collectable: while any collider overlaps its 2D trigger it shows the
 * selected sprite, and L adds one to the minigame score and destroys the trash object.
 */
using UnityEngine;

public class MinigameTrashScript : MonoBehaviour
{
    public GameObject trash;
    public Sprite trashNormal;
    public Sprite trashSelected;

    private bool canPickUpTrash = false;

    // Update is called once per frame
    void Update()
    {
        // Each overlapped piece reads the key on its own, so one press collects every piece the
        // player is touching.
        if (canPickUpTrash == true && Input.GetKeyDown(KeyCode.L)){
            BonusMinigameLogicManager.incrementTrashPicked();
            Destroy(trash);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        trash.GetComponent<SpriteRenderer>().sprite = trashSelected;
        canPickUpTrash = true;
    }

    private void OnTriggerExit2D(Collider2D collision) {
        trash.GetComponent<SpriteRenderer>().sprite = trashNormal;
        canPickUpTrash = false;
    }
}
