/*
 * Runs a five-question multiple-choice trivia round and hands coins to PlayerDatabase at the end.
 * startQuiz draws five distinct questions from questionList, keeping only topics whose sea
 * creature PlayerDatabase reports as interacted with. initializeQuestion then shows them one at a
 * time, and each option handler scores the pick and recolors the boxes. After the fifth question,
 * initializeQuestion calls gotoEnd to pay out coins. Health, hint and double-coin potions are
 * taken from PlayerDatabase stock and held as flags that the answer handlers and gotoEnd read.
 * Start stops the main theme music, and backToWorld restarts it before loading the world scene
 * stored in TriviaEntryScript.originWorld.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class TriviaLogicManager : MonoBehaviour
{
    [Header("QuestionBank objects")]
    public List<QuestionBank> questionList;
    /// <summary>
    /// Set by initializeQuestion and read by the option handlers and useHintPotion, so it holds the
    /// question currently on screen.
    /// </summary>
    public QuestionBank currentQuestionInfo;

    [Header("UIs")]
    public GameObject startUI;
    public GameObject gameplayUI;
    public GameObject endUI;
    public GameObject triviaMainBackground;
    public TMP_Text currQuestionText;
    public TMP_Text scoreText;


    [Header("Question Variables")]
    public TMP_Text questionText;
    public TMP_Text optionAText;
    public TMP_Text optionBText;
    public TMP_Text optionCText;
    public TMP_Text optionDText;
    public GameObject optionABox;
    public GameObject optionBBox;
    public GameObject optionCBox;
    public GameObject optionDBox;
    public GameObject nextButton;
    public Sprite optionANormalBox;
    public Sprite optionBNormalBox;
    public Sprite optionCNormalBox;
    public Sprite optionDNormalBox;
    public Sprite correctAnswerBox;
    public Sprite wrongAnswerBox;

    /// <summary>
    /// Zero-based position in questionIndexes; startQuiz sets it to -1 so the first
    /// initializeQuestion raises it to 0, and 4 means the fifth question is showing.
    /// </summary>
    public int currQuestion;
    public int score;
    /// <summary>
    /// Five indexes into questionList for the current round, allocated in Start and filled by
    /// startQuiz.
    /// </summary>
    public int[] questionIndexes;
    /// <summary>
    /// Scratch flag for startQuiz's redraw loop; false forces another draw.
    /// </summary>
    private bool isValidQuestion;

    [Header("Endgame Variables")]
    public TMP_Text finalScoreText;
    public TMP_Text coinRewardText;

    [Header("Audio Variables")]
    public GameObject mainThemeMusic;
    public AudioSource wrongAnswerSFX;
    public AudioSource correctAnswerSFX;
    public AudioSource endSFX;

    [Header("Item Variables")]
    public List<TMP_Text> itemAmounts;
    /// <summary>
    /// Only entries 0 (health potion) and 2 (double coin potion) are switched on and off in this
    /// class.
    /// </summary>
    public List<GameObject> panels;
    private bool isHealthPotionActive;
    private bool isHintPotionActive;
    private bool isDoubleCoinPotionActive;


    // Start is called before the first frame update
    void Start()
    {
        // startQuiz writes into this array, so it relies on Start having run first.
        questionIndexes = new int[5];

        // Needs an object tagged MainThemeAudio with an AudioSource; the music stays stopped
        // during trivia until backToWorld plays it again.
        this.mainThemeMusic = GameObject.FindWithTag("MainThemeAudio");
        this.mainThemeMusic.GetComponent<AudioSource>().Stop();

    }
    public void backToWorld()
    {
        this.mainThemeMusic.GetComponent<AudioSource>().Play();

        // An originWorld other than 1, 2 or 3 loads no scene, although the music has already been
        // restarted.
        if(TriviaEntryScript.originWorld == 1)
        {
            SceneManager.LoadScene("World 1");
        } 
        else if(TriviaEntryScript.originWorld == 2)
        {
            SceneManager.LoadScene("World 2");
        }
        else if(TriviaEntryScript.originWorld == 3)
        {
            SceneManager.LoadScene("World 3");
        }
    }
    public void startQuiz()
    {
        score = 0;
        // -1 so the increment in initializeQuestion lands on index 0 for the first question.
        currQuestion = -1;
        nextButton.SetActive(false);
        isHealthPotionActive = false;
        isHintPotionActive = false;
        isDoubleCoinPotionActive = false;

        // Labels are filled from stored counts in the same order as panels: health, hint, double
        // coin.
        itemAmounts[0].text = (PlayerDatabase.getItemAmount("Health Potion")).ToString();
        itemAmounts[1].text = (PlayerDatabase.getItemAmount("Hint Potion")).ToString();
        itemAmounts[2].text = (PlayerDatabase.getItemAmount("Double Coin Potion")).ToString();

        // Random.Range with int arguments excludes the upper bound, so draws fall in 0–44 and
        // questionList needs at least 45 entries; the loop only finishes once five distinct
        // indexes in that range have a met topic.
        for(int i = 0; i < 5; i++)
        {
            do
            {
                isValidQuestion = true;
                questionIndexes[i] = Random.Range(0, 45);

                // Compares the new draw against every earlier pick, e.g. for i = 2 it checks
                // questionIndexes[1] and questionIndexes[0].
                for(int j = i - 1; j >= 0; j--)
                {
                    if(questionIndexes[i] == questionIndexes[j])
                    {
                        isValidQuestion = false;
                        break;
                    }
                }
            }
            // Redraws on a duplicate or when the topic is not one of the nine listed creatures
            // already met; if only Cardinal and Dugong are met, every draw with another topic is
            // discarded.
            while(!isValidQuestion || !((PlayerDatabase.isSeaCreatureInteracted("Cardinal") && questionList[questionIndexes[i]].topic == "Cardinal") || (PlayerDatabase.isSeaCreatureInteracted("Dugong") && questionList[questionIndexes[i]].topic == "Dugong") || (PlayerDatabase.isSeaCreatureInteracted("Hammerhead") && questionList[questionIndexes[i]].topic == "Hammerhead")||
            (PlayerDatabase.isSeaCreatureInteracted("Manta Ray") && questionList[questionIndexes[i]].topic == "Manta Ray")||
            (PlayerDatabase.isSeaCreatureInteracted("Napoleon") && questionList[questionIndexes[i]].topic == "Napoleon")||
            (PlayerDatabase.isSeaCreatureInteracted("Sea Horse") && questionList[questionIndexes[i]].topic == "Sea Horse")||
            (PlayerDatabase.isSeaCreatureInteracted("Sea Turtle") && questionList[questionIndexes[i]].topic == "Sea Turtle")||
            (PlayerDatabase.isSeaCreatureInteracted("Sea Urchin") && questionList[questionIndexes[i]].topic == "Sea Urchin")||
            (PlayerDatabase.isSeaCreatureInteracted("Sunfish") && questionList[questionIndexes[i]].topic == "Sunfish"))); //ensures no same questions are generated, only questions about sea creatures already met are generated
        }
        // Loads the first question before the gameplay panel is shown.
        initializeQuestion();
        gotoGameplay();
    }
    /// <summary>
    /// Handles option index 0. A correct pick scores a point; a wrong pick with the health potion
    /// active also scores and shows as correct, then clears the potion, so it covers one wrong
    /// answer only and a correct answer leaves it unused.
    /// </summary>
    public void optionA()
    {
        // Disabling the buttons stops a second pick on the same question; activateButtons in
        // initializeQuestion turns them back on.
        deactivateButtons();
        nextButton.SetActive(true);

        if (currentQuestionInfo.correctAnswerIndex == 0)
        {
            score += 1;
            this.optionABox.GetComponent<Image>().sprite = correctAnswerBox;
            this.correctAnswerSFX.Play();
        } 
        else if(isHealthPotionActive) {
            score += 1;
            this.optionABox.GetComponent<Image>().sprite = correctAnswerBox;
            this.correctAnswerSFX.Play();
            activateHealthPotion();
        }
        else
        {
            this.optionABox.GetComponent<Image>().sprite = wrongAnswerBox;
            this.wrongAnswerSFX.Play();

            // On a plain wrong answer, the correct option is also marked so the player sees it.
            if (currentQuestionInfo.correctAnswerIndex == 1)
                this.optionBBox.GetComponent<Image>().sprite = correctAnswerBox;
            else if (currentQuestionInfo.correctAnswerIndex == 2)
                this.optionCBox.GetComponent<Image>().sprite = correctAnswerBox;
            else if (currentQuestionInfo.correctAnswerIndex == 3)
                this.optionDBox.GetComponent<Image>().sprite = correctAnswerBox;
        }

        this.scoreText.text = "Score:" + (this.score).ToString();
    }
    /// <summary>
    /// Same flow as optionA for option index 1.
    /// </summary>
    public void optionB()
    {
        deactivateButtons();
        nextButton.SetActive(true);

        if (currentQuestionInfo.correctAnswerIndex == 1)
        {
            score += 1;
            this.optionBBox.GetComponent<Image>().sprite = correctAnswerBox;
            this.correctAnswerSFX.Play();
        }
        else if (isHealthPotionActive) {
            score += 1;
            this.optionBBox.GetComponent<Image>().sprite = correctAnswerBox;
            this.correctAnswerSFX.Play();
            activateHealthPotion();
        }
        else
        {
            this.optionBBox.GetComponent<Image>().sprite = wrongAnswerBox;
            this.wrongAnswerSFX.Play();

            if (currentQuestionInfo.correctAnswerIndex == 0)
                this.optionABox.GetComponent<Image>().sprite = correctAnswerBox;
            else if (currentQuestionInfo.correctAnswerIndex == 2)
                this.optionCBox.GetComponent<Image>().sprite = correctAnswerBox;
            else if (currentQuestionInfo.correctAnswerIndex == 3)
                this.optionDBox.GetComponent<Image>().sprite = correctAnswerBox;
        }

        this.scoreText.text = "Score:" + (this.score).ToString();
    }
    /// <summary>
    /// Same flow as optionA for option index 2.
    /// </summary>
    public void optionC()
    {
        deactivateButtons();
        nextButton.SetActive(true);

        if (currentQuestionInfo.correctAnswerIndex == 2)
        {
            score += 1;
            this.optionCBox.GetComponent<Image>().sprite = correctAnswerBox;
            this.correctAnswerSFX.Play();
        }
        else if (isHealthPotionActive) {
            score += 1;
            this.optionCBox.GetComponent<Image>().sprite = correctAnswerBox;
            this.correctAnswerSFX.Play();
            activateHealthPotion();
        }
        else
        {
            this.optionCBox.GetComponent<Image>().sprite = wrongAnswerBox;
            this.wrongAnswerSFX.Play();

            if (currentQuestionInfo.correctAnswerIndex == 0)
                this.optionABox.GetComponent<Image>().sprite = correctAnswerBox;
            else if (currentQuestionInfo.correctAnswerIndex == 1)
                this.optionBBox.GetComponent<Image>().sprite = correctAnswerBox;
            else if (currentQuestionInfo.correctAnswerIndex == 3)
                this.optionDBox.GetComponent<Image>().sprite = correctAnswerBox;
        }

        this.scoreText.text = "Score:" + (this.score).ToString();
    }
    /// <summary>
    /// Same flow as optionA for option index 3.
    /// </summary>
    public void optionD()
    {
        deactivateButtons();
        nextButton.SetActive(true);

        if (currentQuestionInfo.correctAnswerIndex == 3)
        {
            score += 1;
            this.optionDBox.GetComponent<Image>().sprite = correctAnswerBox;
            this.correctAnswerSFX.Play();
        }
        else if (isHealthPotionActive) {
            score += 1;
            this.optionDBox.GetComponent<Image>().sprite = correctAnswerBox;
            this.correctAnswerSFX.Play();
            activateHealthPotion();
        }
        else
        {
            this.optionDBox.GetComponent<Image>().sprite = wrongAnswerBox;
            this.wrongAnswerSFX.Play();

            if (currentQuestionInfo.correctAnswerIndex == 0)
                this.optionABox.GetComponent<Image>().sprite = correctAnswerBox;
            else if (currentQuestionInfo.correctAnswerIndex == 1)
                this.optionBBox.GetComponent<Image>().sprite = correctAnswerBox;
            else if (currentQuestionInfo.correctAnswerIndex == 2)
                this.optionCBox.GetComponent<Image>().sprite = correctAnswerBox;
        }

        this.scoreText.text = "Score:" + (this.score).ToString();
    }

    /// <summary>
    /// Resets buttons and sprites and clears the hint flag, so a hint potion can be used once per
    /// question while the health and double-coin flags carry across questions. After startQuiz,
    /// currQuestion goes from -1 to 0 and the label reads Question:1/5.
    /// </summary>
    public void initializeQuestion()
    {
        activateButtons();
        nextButton.SetActive(false);
        isHintPotionActive = false;

        // Called by the next button path after the fifth question, so it ends the round instead of
        // indexing past the five picks.
        if(currQuestion == 4)
        {
            gotoEnd();
        }
        else
        {
            currQuestion += 1;
            currentQuestionInfo = questionList[questionIndexes[currQuestion]];
            this.currQuestionText.text = "Question:" + (currQuestion + 1).ToString() + "/5";
            this.scoreText.text = "Score:" + (this.score).ToString();

            this.questionText.text = currentQuestionInfo.question;
            // Each question needs four options, matching correctAnswerIndex values 0 to 3 that the
            // handlers compare against.
            this.optionAText.text = currentQuestionInfo.options[0];
            this.optionBText.text = currentQuestionInfo.options[1];
            this.optionCText.text = currentQuestionInfo.options[2];
            this.optionDText.text = currentQuestionInfo.options[3];
        }
    }

    /// <summary>
    /// Each goto method shows exactly one of the start, gameplay and end panels.
    /// </summary>
    public void gotoStart()
    {
        this.startUI.SetActive(true);
        this.gameplayUI.SetActive(false);
        this.endUI.SetActive(false);
        this.triviaMainBackground.SetActive(true);
    }
    public void gotoGameplay()
    {
        this.startUI.SetActive(false);
        this.gameplayUI.SetActive(true);
        this.endUI.SetActive(false);
        this.triviaMainBackground.SetActive(true);
    }
    /// <summary>
    /// Shows the end panel, plays the end sound and pays out coins for the round.
    /// </summary>
    public void gotoEnd()
    {
        this.startUI.SetActive(false);
        this.gameplayUI.SetActive(false);
        this.endUI.SetActive(true);
        this.triviaMainBackground.SetActive(false);

        //audio and final score text
        this.endSFX.Play();
        this.finalScoreText.text = (this.score).ToString();
        
        // Pays 2 coins per point, or 4 with the double coin potion; a score of 3 gives 6 coins, or
        // 12 with the potion, passed to PlayerDatabase.setCoins.
        if(isDoubleCoinPotionActive){
            coinRewardText.text = (this.score * 4).ToString() + " COINS";
            PlayerDatabase.setCoins(score * 4);
        } else {
            coinRewardText.text = (this.score * 2).ToString() + " COINS";
            PlayerDatabase.setCoins(score * 2);
        }

        // Clears the potion flags and hides their panels so nothing carries into the next round.
        isHealthPotionActive = false;
        isHintPotionActive = false;
        isDoubleCoinPotionActive = false;
        panels[0].SetActive(false);
        panels[2].SetActive(false);
    }

    /// <summary>
    /// Only the Button components are disabled, so the boxes stay visible with their current
    /// sprites.
    /// </summary>
    public void deactivateButtons()
    {
        this.optionABox.GetComponent<Button> ().enabled = false;
        this.optionBBox.GetComponent<Button> ().enabled = false;
        this.optionCBox.GetComponent<Button> ().enabled = false;
        this.optionDBox.GetComponent<Button> ().enabled = false;
    }
    /// <summary>
    /// Also restores each box's normal sprite, clearing correct, wrong and hint markings from the
    /// previous question.
    /// </summary>
    public void activateButtons()
    {
        this.optionABox.GetComponent<Button> ().enabled = true;
        this.optionBBox.GetComponent<Button> ().enabled = true;
        this.optionCBox.GetComponent<Button> ().enabled = true;
        this.optionDBox.GetComponent<Button> ().enabled = true;

        this.optionABox.GetComponent<Image> ().sprite = optionANormalBox;
        this.optionBBox.GetComponent<Image>().sprite = optionBNormalBox;
        this.optionCBox.GetComponent<Image>().sprite = optionCNormalBox;
        this.optionDBox.GetComponent<Image>().sprite = optionDNormalBox;
    }


    /// <summary>
    /// Works only when no health potion is active and stock is above zero; it calls setItemAmount
    /// with -1, then rereads the count for the label.
    /// </summary>
    public void useHealthPotion() {
        if(!isHealthPotionActive){
            if(PlayerDatabase.getItemAmount("Health Potion") > 0){
                isHealthPotionActive = true;
                panels[0].SetActive(true);
                PlayerDatabase.setItemAmount("Health Potion", -1);
                itemAmounts[0].text = (PlayerDatabase.getItemAmount("Health Potion")).ToString();
            }
        }
    }

    /// <summary>
    /// Marks two different wrong options with the wrong sprite without disabling their buttons.
    /// Because prev starts at 0, the first pick also skips option 0; with correct answer 2 the
    /// first pick comes from {1, 3}, and the second from the remaining options other than 2 and the
    /// first pick.
    /// </summary>
    public void useHintPotion() {
        if(!isHintPotionActive){
            if(PlayerDatabase.getItemAmount("Hint Potion") > 0){
                int check;
                int prev = 0;
                isHintPotionActive = true;
                PlayerDatabase.setItemAmount("Hint Potion", -1);
                itemAmounts[1].text = (PlayerDatabase.getItemAmount("Hint Potion")).ToString();

                // Two rounds, each redrawing until the pick is neither the correct answer nor the
                // previous pick.
                for(int i = 0; i < 2; i++){
                    do{
                        check = Random.Range(0, 4);
                    } while(check == currentQuestionInfo.correctAnswerIndex || check == prev); //randomize another wrong answer for number of times

                    prev = check;

                    if(check == 0){
                        this.optionABox.GetComponent<Image>().sprite = wrongAnswerBox;
                    } else if(check == 1){
                        this.optionBBox.GetComponent<Image>().sprite = wrongAnswerBox;
                    } else if(check == 2){
                        this.optionCBox.GetComponent<Image>().sprite = wrongAnswerBox;
                    } else if(check == 3){
                        this.optionDBox.GetComponent<Image>().sprite = wrongAnswerBox;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Usable once per round when stock is above zero; the flag doubles the payout in gotoEnd,
    /// which clears it.
    /// </summary>
    public void useDoubleCoinPotion() {
        if(!isDoubleCoinPotionActive){
            if(PlayerDatabase.getItemAmount("Double Coin Potion") > 0){
                isDoubleCoinPotionActive = true;
                panels[2].SetActive(true);
                PlayerDatabase.setItemAmount("Double Coin Potion", -1);
                itemAmounts[2].text = (PlayerDatabase.getItemAmount("Double Coin Potion")).ToString();
            }
        }
    }

    /// <summary>
    /// Spends the active health potion after it has saved a wrong answer by clearing its flag and
    /// hiding its panel.
    /// </summary>
    public void activateHealthPotion() {
        isHealthPotionActive = false;
        panels[0].SetActive(false);
    }
}
