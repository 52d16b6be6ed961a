/*
 * Runs a conversation with the sea turtle. Any collider entering the trigger shows a prompt and
 * enables the F key. F opens the dialogue panel, marks the creature as met in PlayerDatabase and
 * pauses the game. Each nextDialogue call then shows the next line, switching between the player's
 * and the creature's lists, and after fourteen lines it closes the panel and unpauses.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class SeaTurtleInteraction : MonoBehaviour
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
    /// <summary>
    /// Each list has its own read position, which moves only on that speaker's turns.
    /// </summary>
    private int playerDialogueIndex;
    private int creatureDialogueIndex;
    
    // Start is called before the first frame update
    void Start()
    {
        currDialog = 0;
        playerDialogueIndex = 0;
        creatureDialogueIndex = 0;
        canInteract = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.F) && canInteract == true)
        {
            startInteract();
        }
    }

    void OnTriggerEnter2D(Collider2D collision) {
        interactionText.SetActive(true);
        canInteract = true;
    }

    void OnTriggerExit2D(Collider2D collision) {
        interactionText.SetActive(false);
        canInteract = false;
    }

    private void resetDialogue()
    {
        currDialog = 0;
        playerDialogueIndex = 0;
        creatureDialogueIndex = 0;
        nextDialogue();
    }

    public void startInteract()
    {
        interactionGeneralAssets.SetActive(true);
        interactionMenu.SetActive(true);
        interactionText.SetActive(false);
        PlayerDatabase.setCreatureInteracted("Sea Turtle");

        // Pauses time-scaled motion while the panel is open; finishInteract sets the scale back to
        // 1.
        Time.timeScale = 0f;

        resetDialogue();
    }

    public void nextDialogue()
    {
        // Fourteen lines take seven from each list, so both lists must hold at least seven
        // strings.
        if(currDialog == 14)
        {
            finishInteract();
            return;
        }

        // The player speaks on even counts: at count 2 it shows playerDialogue[1], and at count 3
        // it shows creatureDialogue[1].
        if(currDialog%2 == 0)
        {
            speakerText.text = "You";
            sentenceText.text = playerDialogue[playerDialogueIndex];
            playerDialogueIndex++;
        }
        else
        {
            speakerText.text = "Sea Turtle";
            sentenceText.text = creatureDialogue[creatureDialogueIndex];
            creatureDialogueIndex++;
        }

        currDialog++;
    }

    public void finishInteract()
    {
        interactionGeneralAssets.SetActive(false);
        interactionMenu.SetActive(false);
        interactionText.SetActive(true);

        Time.timeScale = 1f;
    }
}
