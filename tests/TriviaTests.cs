/*
 * Drives the trivia quiz and the bonus minigame reached from the worlds. It reads the quiz state
 * straight from the TriviaLogicManager on the "Trivia" object, and it reads the option boxes'
 * sprite names to see how each answer was marked. Answers are picked relative to
 * correctAnswerIndex, so the tests hold whatever order the questions come in. The bonus test reads
 * Time.timeScale and the count of cloned pieces to follow the round.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TriviaTests
{
    /// <summary>
    /// Looked up on every use, so it always finds the object in the scene that is active at that
    /// moment.
    /// </summary>
    static TriviaLogicManager Quiz => Game.Find("Trivia").GetComponent<TriviaLogicManager>();

    /// <summary>
    /// Option 0 to 3 maps to the objects "Option A" to "Option D", and the sprite name tells
    /// whether a box was marked.
    /// </summary>
    static string Box(int option) => Game.Find("Option " + "ABCD"[option]).GetComponent<Image>().sprite.name;

    /// <summary>Answers the current question right or wrong, then moves on.</summary>
    static void Answer(Game game, bool right)
    {
        int correct = Quiz.currentQuestionInfo.correctAnswerIndex;
        // The wrong letter is the next option round the four, so it can never equal the correct
        // one. For example, with correct 3, (3 + 1) % 4 gives 0, which is "A".
        char letter = "ABCD"[right ? correct : (correct + 1) % 4];
        // Each option's button is named "Option X" and calls optionX. Next then loads the
        // following question or, after the fifth, the end panel.
        game.Do($"click Option {letter} option{letter}", "click Next initializeQuestion");
    }

    [Fact]
    public void TriviaOpensOnceACreatureIsMetAndPaysForTheScore()
    {
        using var game = new Game();
        game.Open("gotoWorld3");
        game.Do("enter Trivia Crab");
        Assert.Equal("Crab Close", Game.Find("Trivia Crab").GetComponent<SpriteRenderer>().sprite.name);
        // With no creature met yet, G at the Trivia Crab stays in World 3.
        game.Do("key G");
        Assert.Equal("World 3", game.Scene);

        // After talking to the Sea Urchin, G opens the Trivia scene, where the theme stops.
        game.Do("enter Sea Urchin", "key F", "click Sea Urchin finishInteract", "key G");
        Assert.Equal("Trivia", game.Scene);
        Assert.False(Game.Playing("Main Menu"));
        game.Do("click Trivia startQuiz");
        Assert.Equal("Question:1/5", Game.Text("Question Number"));
        Assert.StartsWith("Sea Urchin question", Game.Text("Question"));

        int correct = Quiz.currentQuestionInfo.correctAnswerIndex;
        int wrong = (correct + 1) % 4;
        game.Do($"click Option {"ABCD"[wrong]} option{"ABCD"[wrong]}");
        Assert.Equal("Wrong Box", Box(wrong));
        Assert.Equal("Correct Box", Box(correct));
        Assert.Equal("Score:0", Game.Text("Score"));
        // Once an answer is given, the options are disabled, so clicking the right one afterwards
        // fails with a host message instead of adding to the score.
        Assert.Contains("disabled", game.Try($"click Option {"ABCD"[correct]} option{"ABCD"[correct]}"));
        game.Do("click Next initializeQuestion");
        for (int question = 2; question <= 4; question++)
        {
            Assert.Equal($"Question:{question}/5", Game.Text("Question Number"));
            Answer(game, true);
        }
        // Questions 2 to 4 are right and question 5 is wrong, so the score is 3. The reward is 2
        // coins per point: 3 × 2 = 6.
        Answer(game, false);
        Assert.True(Game.Shown("End Panel"));
        Assert.Equal("3", Game.Text("Final Score"));
        Assert.Equal("6 COINS", Game.Text("Coin Reward"));
        Assert.Equal(6, PlayerDatabase.getCoins());

        game.Do("click Trivia backToWorld");
        Assert.Equal("World 3", game.Scene);
        Assert.True(Game.Playing("Main Menu"));
    }

    [Fact]
    public void QuestionsAreFiveDifferentOnesAboutMetCreatures()
    {
        using var game = new Game();
        PlayerDatabase.setCreatureInteracted("Dugong");
        PlayerDatabase.setCreatureInteracted("Sunfish");
        game.Open("gotoWorld1");
        // World 1 has a Trivia Crab too, and the quiz can start there because creatures are marked
        // as met beforehand.
        game.Do("enter Trivia Crab", "key G");
        // The questions are drawn at random, so twenty rounds give many chances to catch a repeat
        // or an unmet topic.
        for (int round = 0; round < 20; round++)
        {
            game.Do("click Trivia startQuiz");
            Assert.Equal(5, Quiz.questionIndexes.Distinct().Count());
            Assert.All(Quiz.questionIndexes, index => Assert.Contains(Quiz.questionList[index].topic, new[] { "Dugong", "Sunfish" }));
        }
    }

    [Fact]
    public void PotionsTurnAWrongAnswerRightMarkTwoWrongOptionsAndDoubleTheReward()
    {
        using var game = new Game();
        PlayerDatabase.setCreatureInteracted("Cardinal");
        PlayerDatabase.setItemAmount("Health Potion", 1);
        PlayerDatabase.setItemAmount("Hint Potion", 1);
        PlayerDatabase.setItemAmount("Double Coin Potion", 1);
        game.Open("gotoWorld1");
        game.Do("enter Trivia Crab", "key G", "click Trivia startQuiz");
        Assert.Equal("1", Game.Text("Hint Potion Amount"));

        // Only one Hint Potion is owned, so the second click marks nothing more. Exactly two wrong
        // boxes stay marked, and the correct one is never among them.
        game.Do("click Trivia useHintPotion", "click Trivia useHintPotion");
        int correct = Quiz.currentQuestionInfo.correctAnswerIndex;
        Assert.Equal(2, Enumerable.Range(0, 4).Count(option => Box(option) == "Wrong Box"));
        Assert.NotEqual("Wrong Box", Box(correct));
        Assert.Equal(0, PlayerDatabase.getItemAmount("Hint Potion"));

        game.Do("click Trivia useDoubleCoinPotion", "click Trivia useHealthPotion");
        Assert.True(Game.Shown("Double Coin Potion Panel"));
        Assert.True(Game.Shown("Health Potion Panel"));
        Assert.Equal("0", Game.Text("Health Potion Amount"));
        Answer(game, false);
        // With the Health Potion active, the wrong answer still scores 1, and the potion's panel
        // then goes away.
        Assert.Equal("Score:1", Game.Text("Score"));
        Assert.False(Game.Shown("Health Potion Panel"));
        for (int question = 2; question <= 5; question++)
            Answer(game, false);
        Assert.Equal("1", Game.Text("Final Score"));
        // Only that first answer counts, so the final score is 1. The Double Coin Potion doubles 1
        // × 2 into 4 coins.
        Assert.Equal("4 COINS", Game.Text("Coin Reward"));
        Assert.Equal(4, PlayerDatabase.getCoins());
    }

    [Fact]
    public void BonusRoundStartsFrozenPaysHalfThePiecesAndPauses()
    {
        using var game = new Game();
        game.Open("gotoWorld1");
        game.Do("enter Bonus Minigame Entry", "key G");
        Assert.Equal("Bonus Minigame", game.Scene);
        // The round waits frozen at a time scale of 0, and Escape does not pause it before
        // startGame.
        Assert.Equal(0, Time.timeScale);
        Assert.False(Game.Playing("Main Menu"));
        game.Do("key Escape");
        Assert.False(Game.Shown("Pause Screen"));

        game.Do("click Bonus Minigame startGame");
        Assert.Equal(100, Game.Clones.Length);
        Assert.Equal("30", Game.Text("Time"));
        for (int piece = 0; piece < 3; piece++)
            game.Do($"enter {Game.Clones[0].name}", "key L");
        Assert.Equal(97, Game.Clones.Length);

        game.Do("key Escape", "wait 2");
        // While paused, two seconds pass without the clock moving from 30.
        Assert.Equal("3", Game.Text("Trash Picked"));
        Assert.True(Game.Shown("Pause Screen"));
        Assert.Equal("30", Game.Text("Time"));
        game.Do("key Escape", "wait 10");
        Assert.False(Game.Shown("Pause Screen"));
        // After unpausing, ten seconds take the clock from 30 to 20.
        Assert.Equal("20", Game.Text("Time"));

        // 21 more seconds pass the remaining 20, so the round ends.
        game.Do("wait 21");
        Assert.True(Game.Shown("End Menu"));
        Assert.Equal("3", Game.Text("Final Score"));
        // Three pieces pay 1 coin: half of 3, rounded down.
        Assert.Equal("1 COINS", Game.Text("Coin Reward"));
        Assert.Equal(1, PlayerDatabase.getCoins());
        game.Do("click Bonus Minigame gotoStartMenu", "click Bonus Minigame startGame");
        // A new round spawns a fresh set of 100 pieces instead of adding to the 97 left.
        Assert.Equal(100, Game.Clones.Length);
        game.Do("click Bonus Minigame backToWorld");
        Assert.Equal("World 1", game.Scene);
        // Leaving the round brings time back to 1 and the theme back on.
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.Playing("Main Menu"));
    }
}
