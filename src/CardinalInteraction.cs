/*
 * Runs a conversation for this creature. While a collider overlaps the trigger the hint shows, and
 * F opens the dialogue panel, calls PlayerDatabase.setCreatureInteracted with "Cardinal" and
 * freezes time. Each nextDialogue call, made by a UI button, shows the next line in turn. Player
 * and creature lines alternate, and the call after the last line closes the panel and restores
 * time.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class CardinalInteraction : MonoBehaviour
{
    private bool canInteract;
    public GameObject interactionText;
    public GameObject interactionGeneralAssets;
    public GameObject interactionMenu;
    public GameObject ribbon;
    public List<string> playerDialogue;
    public List<string> creatureDialogue;
    public TMP_Text speakerText;
    public TMP_Text sentenceText;

    private int currDialog;
    private int playerDialogueIndex;
    private int creatureDialogueIndex;

    // Start is called before the first frame update
    void Start()
    {
        this.currDialog = 0;
        this.playerDialogueIndex = 0;
        this.creatureDialogueIndex = 0;
        this.canInteract = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Update runs even while time is frozen, and hiding the hint leaves canInteract set, so
        // pressing F mid-conversation restarts it from the first line.
        if (Input.GetKeyDown(KeyCode.F) && this.canInteract == true){
            this.startInteract();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        interactionText.SetActive(true);
        this.canInteract = true;
    }

    private void OnTriggerExit2D(Collider2D collision) {
        interactionText.SetActive(false);
        this.canInteract = false;
    }

    private void resetDialogue(){
        this.currDialog = 0;
        this.playerDialogueIndex = 0;
        this.creatureDialogueIndex = 0;
        this.nextDialogue();
    }

    public void startInteract(){
        interactionGeneralAssets.SetActive(true);
        interactionMenu.SetActive(true);
        interactionText.SetActive(false);

        PlayerDatabase.setCreatureInteracted("Cardinal");

        Time.timeScale = 0;

        this.resetDialogue();
    }

    public void nextDialogue(){
        // resetDialogue shows the first player line at once, leaving currDialog at 1. Even steps
        // read playerDialogue and odd steps creatureDialogue, each through its own index. Fourteen
        // steps need 7 lines in each list, and the call after step 13 closes the panel.
        if (this.currDialog == 14){
            this.finishInteract();
        }
        else{
            if (this.currDialog%2 == 0){
                speakerText.text = "You";
                sentenceText.text = playerDialogue[this.playerDialogueIndex];
                this.playerDialogueIndex ++;
            }
            else{
                speakerText.text = "Cardinal";
                sentenceText.text = creatureDialogue[this.creatureDialogueIndex];
                this.creatureDialogueIndex ++;
            }

            this.currDialog ++;
        }
    }

    public void finishInteract(){
        interactionGeneralAssets.SetActive(false);
        interactionMenu.SetActive(false);
        interactionText.SetActive(true);

        Time.timeScale = 1;
    }
}
