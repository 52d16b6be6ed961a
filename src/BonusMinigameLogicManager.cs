/*
 * Runs a timed trash-collecting round. Start stops the main theme and freezes time. startGame
 * resets the score, clears and respawns trash and unfreezes time. Update counts a 30-second timer
 * down and calls endGame at zero, which freezes time, shows the score and hands the coin reward to
 * PlayerDatabase. Trash pieces report pickups through the static incrementTrashPicked.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class BonusMinigameLogicManager : MonoBehaviour
{
    [Header("Audio")]
    public GameObject mainThemeMusic;

    [Header("UI")]
    public GameObject pauseScreen;
    public GameObject startMenu;
    public GameObject runningMenu;
    public GameObject endMenu;
    public TMP_Text trashPickedText;
    public TMP_Text timeText;
    public TMP_Text finalScoreText;
    public TMP_Text coinRewardText;

    [Header("GameObjects")]
    public List<GameObject> trashes;
    public GameObject player;

    /// <summary>
    /// Static so trash pieces can raise it through incrementTrashPicked without a reference to this
    /// manager; startGame zeroes it each round.
    /// </summary>
    private static int pickedTrashes;
    private float timeRemaining;
    private float xPositiveBoundary = 19f;
    private float xNegativeBoundary = -19f;
    private float yPositiveBoundary = 3.12f;
    private float yNegativeBoundary = -5.37f;
    private float xPos;
    private float yPos;

    private bool isGameStarted;
    private bool isGamePaused;
    private bool isTimerRunning;

    void Start()
    {
        // Needs an object tagged MainThemeAudio in the scene, otherwise FindWithTag returns null
        // and the next line throws.
        mainThemeMusic = GameObject.FindWithTag("MainThemeAudio");
        mainThemeMusic.GetComponent<AudioSource>().Stop();
        isGameStarted = false;
        isGamePaused = false;
        // Time stays frozen until startGame, so the timer and anything moved by deltaTime stand
        // still on the start menu.
        Time.timeScale = 0;
    }

    void Update()
    {
        trashPickedText.text = pickedTrashes.ToString();

        // Update still runs at timeScale 0, so Escape both opens and closes the pause screen.
        if (isGameStarted == true && Input.GetKeyDown(KeyCode.Escape)){
            pause();
        }

        if (isTimerRunning == true){
            if (timeRemaining > 0){
            timeRemaining -= Time.deltaTime;
            // Shows whole seconds rounded up: 29.4 remaining displays 30, and 0.2 displays 1.
            timeText.text = ((int)timeRemaining + 1).ToString();
            }
            else{
                timeRemaining = 0;
                endGame();
            }
        }
        
    }

    public void backToWorld(){
        mainThemeMusic.GetComponent<AudioSource>().Play();
        // timeScale is global and carries across the scene load, so it is set back to 1 before
        // leaving.
        Time.timeScale = 1;
        SceneManager.LoadScene("World 1");
    }

    public void gotoStartMenu(){
        startMenu.SetActive(true);
        runningMenu.SetActive(false);
        endMenu.SetActive(false);
    }

    public void startGame(){
        isGameStarted = true;
        isGamePaused = false;
        startMenu.SetActive(false);
        runningMenu.SetActive(true);
        endMenu.SetActive(false);
        this.timeRemaining = 30;
        isTimerRunning = true;
        pickedTrashes = 0;
        player.GetComponent<Transform>().position = new Vector3(0, 0, -0.5f);

        // Clears the pieces left from an earlier round, then spawns 100 trash pieces at random
        // points inside the play bounds, each one of the prefabs in trashes.
        foreach (MinigameTrashScript piece in FindObjectsOfType<MinigameTrashScript>()){
            Destroy(piece.gameObject);
        }
        for (int i = 0; i < 100; i++){
            xPos = UnityEngine.Random.Range(xNegativeBoundary, xPositiveBoundary);
            yPos = UnityEngine.Random.Range(yNegativeBoundary, yPositiveBoundary);

            // The int overload of Random.Range excludes its upper bound, so the index runs from 0
            // to Count - 1; the list needs at least one prefab.
            Instantiate(trashes[UnityEngine.Random.Range(0,trashes.Count)], new Vector3(xPos, yPos, -0.4f), this.transform.rotation);    
        }
        Time.timeScale = 1;
    }

    public static void incrementTrashPicked(){
        pickedTrashes ++;
    }

    public void endGame(){
        Time.timeScale = 0;
        finalScoreText.text = pickedTrashes.ToString();
        // The reward is half the score, rounded down: 7 pieces give 3 coins and 1 piece gives 0.
        coinRewardText.text = ((int)(pickedTrashes*0.5f)).ToString() + " COINS";
        PlayerDatabase.setCoins((int)(pickedTrashes*0.5f));
        // Clearing isTimerRunning stops Update from calling endGame again, and clearing
        // isGameStarted keeps Escape from pausing over the end menu.
        isTimerRunning = false;
        isGameStarted = false;
        startMenu.SetActive(false);
        runningMenu.SetActive(false);
        endMenu.SetActive(true);
    }

    public void pause(){
        if (isGamePaused == true){
            isGamePaused = false;
            Time.timeScale = 1;
            pauseScreen.SetActive(false);
        }
        else{
            isGamePaused = true;
            Time.timeScale = 0;
            pauseScreen.SetActive(true);
        }
    }
}
