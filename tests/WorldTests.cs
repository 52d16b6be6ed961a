/*
 * Drives the three world scenes: the player's swimming speed with each flipper, the camera
 * following within bounds, creature patrols, dialogue, litter pickup, the pause ribbon and the
 * boat. It uses "move x y seconds", "wait seconds", "key", and "enter" and "exit" to put the
 * player in or out of an object's range. Positions are compared to a few decimal places because
 * movement is computed in floats. Each test opens its world from the Home Screen with a fresh
 * prefs file.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// Each row gives the flipper index stored in slot 2 and the speed expected from it: -1 means
    /// none, and 3 and 4 are the Cheap Flipper and the Premium Flipper.
    /// </summary>
    [Theory]
    [InlineData(-1, 20f)]
    [InlineData(3, 24f)]
    [InlineData(4, 30f)]
    public void PlayerSwimsAtTheFlipperSpeedWithTheCameraFollowing(int flipper, float speed)
    {
        using var game = new Game();
        PlayerDatabase.setEquipped(2, flipper);
        game.Open("gotoWorld1");
        game.Do("move 1 0 0.2");
        // Moving right for 0.2 seconds covers the speed times 0.2. For example, at 24 the player
        // goes 4.8 to the right, while y stays at -3.
        Assert.Equal(speed * 0.2f, Game.Position("Player").x, 3);
        Assert.Equal(-3f, Game.Position("Player").y, 3);
        Assert.Equal(Game.Position("Player").x, Game.Position("Main Camera").x, 3);
    }

    [Fact]
    public void CameraStaysInsideItsBounds()
    {
        using var game = new Game();
        game.Open("gotoWorld1");
        // Moving left and up for 2 seconds takes the player past x -20, while the camera stops at
        // x -10 and y 10 and keeps its z of -1.
        game.Do("move -1 1 2");
        Assert.True(Game.Position("Player").x < -20);
        Assert.Equal(new Vector3(-10, 10, -1), Game.Position("Main Camera"));
    }

    /// <summary>
    /// The velocity is signed: only the Sea Turtle starts out moving right.
    /// </summary>
    [Theory]
    [InlineData("gotoWorld1", "Cardinal", -2.2f)]
    [InlineData("gotoWorld1", "Dugong", -2f)]
    [InlineData("gotoWorld1", "Hammerhead", -3f)]
    [InlineData("gotoWorld2", "Manta Ray", -2f)]
    [InlineData("gotoWorld2", "Napoleon", -2.5f)]
    [InlineData("gotoWorld2", "Sea Horse", -1.5f)]
    [InlineData("gotoWorld3", "Sea Turtle", 1f)]
    [InlineData("gotoWorld3", "Sea Urchin", -0.5f)]
    [InlineData("gotoWorld3", "Sunfish", -2f)]
    public void CreatureSwimsAtItsOwnSpeedTurnsAtTheBordersAndStopsWithTime(string world, string creature, float velocity)
    {
        using var game = new Game();
        game.Open(world);
        Transform body = Game.Find(creature).transform;
        float x = body.position.x;
        game.Do("wait 1");
        Assert.Equal(x + velocity, body.position.x, 2);

        // At x 16.5 the creature must be heading left, facing a y rotation of 0. At -16.5 it must
        // head right, turned to 180. Either way, one second moves it inward by the size of its
        // velocity.
        body.position = new Vector3(16.5f, 0, 0);
        game.Do("wait 1");
        Assert.Equal(16.5f - System.Math.Abs(velocity), body.position.x, 2);
        Assert.Equal(0, body.rotation.eulerAngles.y);
        body.position = new Vector3(-16.5f, 0, 0);
        game.Do("wait 1");
        Assert.Equal(-16.5f + System.Math.Abs(velocity), body.position.x, 2);
        Assert.Equal(180, body.rotation.eulerAngles.y);

        // Escape pauses the game, so a second of waiting leaves the position exactly as it was.
        game.Do("key Escape");
        x = body.position.x;
        game.Do("wait 1");
        Assert.Equal(x, body.position.x);
    }

    /// <summary>
    /// Each row gives the number of dialogue lines the creature has.
    /// </summary>
    [Theory]
    [InlineData("gotoWorld1", "Cardinal", 14)]
    [InlineData("gotoWorld1", "Dugong", 14)]
    [InlineData("gotoWorld1", "Hammerhead", 16)]
    [InlineData("gotoWorld2", "Manta Ray", 14)]
    [InlineData("gotoWorld2", "Napoleon", 16)]
    [InlineData("gotoWorld2", "Sea Horse", 14)]
    [InlineData("gotoWorld3", "Sea Turtle", 14)]
    [InlineData("gotoWorld3", "Sea Urchin", 16)]
    [InlineData("gotoWorld3", "Sunfish", 16)]
    public void TalkAlternatesLinesWithTimeStoppedAndSavesTheCreatureAsMet(string world, string creature, int lines)
    {
        using var game = new Game();
        game.Open(world);
        // F does nothing until the player is within the creature's range.
        game.Do("key F");
        Assert.False(Game.Shown(creature + " Dialogue"));
        game.Do("enter " + creature);
        Assert.True(Game.Shown(creature + " Prompt"));

        game.Do("key F");
        Assert.True(Game.Shown(creature + " Menu"));
        Assert.False(Game.Shown(creature + " Prompt"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(PlayerDatabase.isSeaCreatureInteracted(creature));
        // Meeting the creature is saved in PlayerPrefs under its name as 1.
        Assert.Equal(1, PlayerPrefs.GetInt(creature));
        for (int line = 1; line <= lines; line++)
        {
            bool players = line % 2 == 1;
            Assert.Equal(players ? "You" : creature, Game.Text(creature + " Speaker"));
            Assert.Equal($"{(players ? "Player" : creature)} line {(line + 1) / 2}", Game.Text(creature + " Sentence"));
            game.Do($"click {creature} nextDialogue");
        }
        Assert.False(Game.Shown(creature + " Dialogue"));
        Assert.True(Game.Shown(creature + " Prompt"));
        Assert.Equal(1, Time.timeScale);

        // Out of range, F starts no dialogue and no prompt shows.
        game.Do("exit " + creature, "key F");
        Assert.False(Game.Shown(creature + " Prompt"));
        Assert.False(Game.Shown(creature + " Dialogue"));
    }

    /// <summary>
    /// Each row gives the bag index in slot 1 and the coins paid per piece of litter: no bag pays
    /// 1, index 5 (Trashbag) pays 2, and index 6 (Net Bag) pays 3.
    /// </summary>
    [Theory]
    [InlineData(-1, 1)]
    [InlineData(5, 2)]
    [InlineData(6, 3)]
    public void LitterPaysByTheBagEquipped(int bag, int reward)
    {
        using var game = new Game();
        PlayerDatabase.setEquipped(1, bag);
        game.Open("gotoWorld2");
        GameObject[] litter = Game.Clones;
        // World 2 spawns 15 pieces of litter, all within the ranges checked below.
        Assert.Equal(15, litter.Length);
        Assert.All(litter, piece => Assert.InRange(piece.transform.position.x, -18.54f, 18.54f));
        Assert.All(litter, piece => Assert.InRange(piece.transform.position.y, -5.37f, 3.12f));

        GameObject chosen = Game.Find(litter[0].name);
        SpriteRenderer sprite = chosen.GetComponent<SpriteRenderer>();
        // Leaving the range deselects the piece, so E pays nothing and the sprite loses its
        // "Selected" name.
        game.Do($"enter {chosen.name}", $"exit {chosen.name}", "key E");
        Assert.Equal(0, PlayerDatabase.getCoins());
        Assert.DoesNotContain("Selected", sprite.sprite.name);
        game.Do($"enter {chosen.name}");
        Assert.EndsWith("Selected", sprite.sprite.name);
        game.Do("key E");
        Assert.Equal(reward, PlayerDatabase.getCoins());
        // Picking the piece up removes it from the scene, leaving 14.
        Assert.DoesNotContain(chosen, EngineHost.Objects);
        Assert.Equal(14, Game.Clones.Length);
    }

    [Theory]
    [InlineData("gotoStartScreen", "Home Screen")]
    [InlineData("gotoMapScreen", "Map Screen")]
    [InlineData("gotoBoatScreen", "Boat Scene")]
    public void PauseStopsTimeAndItsButtonsLeaveTheWorld(string button, string scene)
    {
        using var game = new Game();
        game.Open("gotoWorld1");
        game.Do("key Escape");
        Assert.True(Game.Shown("Pause Screen"));
        Assert.Equal(0, Time.timeScale);
        // resume brings time back from 0 to 1.
        game.Do("click Ribbon resume");
        Assert.False(Game.Shown("Pause Screen"));
        Assert.Equal(1, Time.timeScale);

        game.Do("key Escape", "click Ribbon " + button);
        Assert.Equal(scene, game.Scene);
    }

    [Fact]
    public void BoatOpensAtTheBoatAndReturnsToTheWorldItCameFrom()
    {
        using var game = new Game();
        PlayerDatabase.setCoins(9);
        PlayerDatabase.setItemAmount("Hint Potion", 1);
        game.Open("gotoWorld2");
        Assert.False(Game.Shown("Boat Key Guide"));
        // Away from the boat, F keeps the player in World 2.
        game.Do("key F");
        Assert.Equal("World 2", game.Scene);
        game.Do("enter Boat");
        Assert.True(Game.Shown("Boat Key Guide"));
        game.Do("key F");
        Assert.Equal("Boat Scene", game.Scene);
        Assert.Equal("9", Game.Text("Coin Label"));
        Assert.Equal("1", Game.Text("Hint Potion Amount"));
        game.Do("click Boat backToWorld");
        // Opened from a world, the Boat Scene's backToWorld returns to that world, World 2,
        // instead of the Shop.
        Assert.Equal("World 2", game.Scene);
    }
}
