/*
 * Drives the menu scenes (Home Screen, Map Screen, Shop Screen, Boat Scene, Encyclopedia and
 * Dropdown Sample) through Game, using host commands such as "click <object> <method>", "key
 * <name>" and "pick <dropdown> <value>". Each test then checks the active scene, which objects are
 * shown, label texts, playing sounds and the values saved through PlayerDatabase. Game.Do fails
 * the test as soon as the host writes anything, so every command there must succeed. Try is used
 * where a command is expected to fail and its message is inspected instead.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void HomeMenuStartsTheThemeOnceSwapsPanelsAndOpensScreens()
    {
        // Dispose restarts the engine and deletes this game's PlayerPrefs file, so coins or items
        // set in one test never reach the next.
        using var game = new Game();
        // The theme on the Home Screen's "Main Menu" object is already playing after the first
        // frame, before any click.
        Assert.True(Game.Playing("Main Menu"));
        game.Do("click Main Menu gotoControls");
        Assert.True(Game.Shown("Controls Screen"));
        Assert.False(Game.Shown("Main Menu Screen"));
        game.Do("click Main Menu gotoCredits");
        Assert.True(Game.Shown("Credits Scroll"));
        Assert.False(Game.Shown("Controls Screen"));
        game.Do("click Main Menu gotoMainMenu");
        Assert.True(Game.Shown("Main Menu Screen"));
        Assert.False(Game.Shown("Credits Screen"));

        // playGame leaves the Home Screen, yet the next line still finds a playing "Main Menu"
        // object in the Map Screen.
        game.Do("click Main Menu playGame");
        Assert.Equal("Map Screen", game.Scene);
        Assert.True(Game.Playing("Main Menu"));
        game.Do("click Map Menu gotoHomeScreen");
        // Coming back to the Home Screen must leave exactly one playing "Main Menu" object, so the
        // theme is not started a second time over the one already running.
        Assert.Single(EngineHost.Objects, o => o.name == "Main Menu" && o.GetComponent<AudioSource>().isPlaying);

        game.Do("click Main Menu gotoEncyclopedia");
        Assert.Equal("Encyclopedia", game.Scene);
        game.Do("click Encyclopedia gotoMainMenu", "click Main Menu exitGame");
        // exitGame is checked through the host's flag rather than by the process ending.
        Assert.True(EngineHost.QuitRequested);
    }

    [Theory]
    [InlineData("gotoHomeScreen", "Home Screen")]
    [InlineData("gotoWorld1", "World 1")]
    [InlineData("gotoWorld2", "World 2")]
    [InlineData("gotoWorld3", "World 3")]
    [InlineData("gotoShop", "Shop Screen")]
    public void MapButtonsOpenTheirScenes(string button, string scene)
    {
        // Each row pairs a Map Menu button with the scene it must make active.
        using var game = new Game();
        game.Open(button);
        Assert.Equal(scene, game.Scene);
    }

    [Fact]
    public void ShopShowsItemsSellsThemAndWarps()
    {
        using var game = new Game();
        // Coins are set before the Shop opens, and the label checked right after must already show
        // 60.
        PlayerDatabase.setCoins(60);
        game.Open("gotoShop");
        Assert.Equal("60", Game.Text("Coin Label"));
        // Before any selection, the first item, Health Potion, is the one described.
        Assert.Equal("Health Potion", Game.Text("Item Name"));
        game.Do("click Shop selectItem4");
        Assert.Equal("Cheap Flipper", Game.Text("Item Name"));
        Assert.Equal("Item description 4", Game.Text("Item Description"));
        game.Do("click Shop buyItem");
        // 60 coins minus the Cheap Flipper's price of 50, as listed in the theory below, leaves
        // 10.
        Assert.Equal("10", Game.Text("Coin Label"));
        Assert.Equal(1, PlayerDatabase.getItemAmount("Cheap Flipper"));
        Assert.True(Game.Playing("Buy Sound"));
        game.Do("click Shop meowwPlayer");
        Assert.True(Game.Playing("Meoww Sound"));

        game.Do("click Shop gotoMap");
        Assert.Equal("Map Screen", game.Scene);
        game.Do("click Map Menu gotoShop", "click Shop gotoMainMenu");
        Assert.Equal("Home Screen", game.Scene);
    }

    /// <summary>
    /// Each row gives the number in the selectItem button, the item it sells and its price.
    /// </summary>
    [Theory]
    [InlineData(1, "Health Potion", 6)]
    [InlineData(2, "Hint Potion", 4)]
    [InlineData(3, "Double Coin Potion", 5)]
    [InlineData(4, "Cheap Flipper", 50)]
    [InlineData(5, "Premium Flipper", 75)]
    [InlineData(6, "Trashbag", 100)]
    [InlineData(7, "Net Bag", 200)]
    public void BuyTakesThePriceOnlyWhenTheCoinsSuffice(int button, string item, int price)
    {
        using var game = new Game();
        // One coin short of the price, the buy must change nothing and play no sound.
        PlayerDatabase.setCoins(price - 1);
        game.Open("gotoShop");
        game.Do($"click Shop selectItem{button}", "click Shop buyItem");
        Assert.Equal(price - 1, PlayerDatabase.getCoins());
        Assert.Equal(0, PlayerDatabase.getItemAmount(item));
        Assert.False(Game.Playing("Buy Sound"));

        // The test expects the buy to go through now and leave 0 coins. For example, Health Potion
        // at 6 starts from 5 coins, so this call must make up the missing coin.
        PlayerDatabase.setCoins(1);
        game.Do("click Shop buyItem");
        Assert.Equal(0, PlayerDatabase.getCoins());
        Assert.Equal(1, PlayerDatabase.getItemAmount(item));
        Assert.Equal("0", Game.Text("Coin Label"));
    }

    [Fact]
    public void BoatFromTheShopEquipsOnlyOwnedItemsAndGoesBack()
    {
        using var game = new Game();
        // Coins and Net Bags are set before the Shop opens so the Boat Scene's labels can be
        // checked against them.
        PlayerDatabase.setCoins(3);
        PlayerDatabase.setItemAmount("Net Bag", 2);
        game.Open("gotoShop");
        game.Do("click Shop gotoBoat");
        Assert.Equal("Boat Scene", game.Scene);
        Assert.Equal("3", Game.Text("Coin Label"));
        Assert.Equal("2", Game.Text("Net Bag Amount"));
        Assert.Equal("0", Game.Text("Health Potion Amount"));
        // No slot shows anything while nothing is equipped.
        Assert.False(Game.Shown("Slot 1"));

        // The Health Potion is selected and shown, but none is owned, so equipSlot3 leaves slot 3
        // hidden and empty. Buttons count slots from 1 and getEquipped from 0, so slot 3 is index
        // 2.
        game.Do("click Boat selectItem1", "click Boat equipSlot3");
        Assert.Equal("Health Potion", Game.Text("Item Name"));
        Assert.False(Game.Shown("Slot 3"));
        Assert.Equal(-1, PlayerDatabase.getEquipped(2));

        // selectItem7 is the Net Bag, and getEquipped stores it as 6, one less than its button
        // number. The two owned bags fill two slots.
        game.Do("click Boat selectItem7", "click Boat equipSlot1", "click Boat equipSlot2");
        Assert.Equal("Item description 7", Game.Text("Item Description"));
        Assert.Equal("Net Bag", Game.Find("Slot 2").GetComponent<Image>().sprite.name);
        Assert.Equal(6, PlayerDatabase.getEquipped(0));
        Assert.Equal(6, PlayerDatabase.getEquipped(1));

        game.Do("click Boat unequipAll");
        Assert.False(Game.Shown("Slot 1") || Game.Shown("Slot 2"));
        Assert.Equal(-1, PlayerDatabase.getEquipped(1));
        // Equipping and unequipping never change the owned amount: it stays at 2 throughout.
        Assert.Equal(2, PlayerDatabase.getItemAmount("Net Bag"));

        game.Do("click Boat backToWorld");
        // Because the Boat Scene was opened from the Shop, backToWorld goes back to the Shop
        // Screen and not to a world.
        Assert.Equal("Shop Screen", game.Scene);
    }

    [Fact]
    public void EncyclopediaTurnsNinePagesNeverPastEitherEnd()
    {
        using var game = new Game();
        game.Do("click Main Menu gotoEncyclopedia");
        Assert.Equal("1/9", Game.Text("Page Number"));
        Assert.Equal("Cardinal", Game.Text("Creature Name"));
        Assert.Equal("Habitat : Habitat 1", Game.Text("Habitat"));
        Assert.Equal("Diet : Diet 1", Game.Text("Diet"));
        Assert.Equal("IUCN Red List : Status 1", Game.Text("IUCN Status"));
        Assert.Equal("Description 1", Game.Text("Description"));
        Assert.Equal("Cardinal Photo", Game.Find("Creature Picture").GetComponent<Image>().sprite.name);
        // Opening on page 1 plays no page sound and hides Previous Page, and the LeftArrow key
        // does not move below 1.
        Assert.False(Game.Playing("Page Sound"));
        Assert.False(Game.Shown("Previous Page"));
        game.Do("key LeftArrow");
        Assert.Equal("1/9", Game.Text("Page Number"));

        game.Do("click Next Page nextPage");
        Assert.Equal("Dugong", Game.Text("Creature Name"));
        Assert.True(Game.Playing("Page Sound"));
        // From page 2, eight RightArrow presses would reach page 10, but the counter stops at 9.
        for (int page = 3; page <= 10; page++)
            game.Do("key RightArrow");
        Assert.Equal("9/9", Game.Text("Page Number"));
        Assert.Equal("Sunfish", Game.Text("Creature Name"));
        // On the last page Next Page is hidden, so the host finds no active object to click and
        // the command fails.
        Assert.Contains("no active object", game.Try("click Next Page nextPage"));

        // One previousPage click and one LeftArrow press together go back two pages, from 9 to 7.
        game.Do("click Previous Page previousPage", "key LeftArrow");
        Assert.Equal("7/9", Game.Text("Page Number"));
        Assert.True(Game.Shown("Next Page"));
        game.Do("click Encyclopedia gotoMap");
        Assert.Equal("Map Screen", game.Scene);
    }

    [Fact]
    public void ProgressComesBackAfterARestart()
    {
        using var game = new Game();
        PlayerDatabase.setCoins(7);
        PlayerDatabase.setItemAmount("Trashbag", 2);
        PlayerDatabase.setCreatureInteracted("Dugong");
        PlayerDatabase.setEquipped(2, 5);

        // Restart keeps the PlayerPrefs file, so the asserts below read values reloaded from it.
        game.Restart();
        Assert.Equal(7, PlayerDatabase.getCoins());
        Assert.Equal(2, PlayerDatabase.getItemAmount("Trashbag"));
        Assert.Equal(0, PlayerDatabase.getItemAmount("Net Bag"));
        Assert.True(PlayerDatabase.isSeaCreatureInteracted("Dugong"));
        Assert.False(PlayerDatabase.isSeaCreatureInteracted("Cardinal"));
        Assert.Equal(5, PlayerDatabase.getEquipped(2));
        // A slot that was never set reads -1, just as an item never set reads 0.
        Assert.Equal(-1, PlayerDatabase.getEquipped(0));
    }

    [Fact]
    public void DropdownSampleShowsBothValuesOnlyOnceOneIsChosen()
    {
        using var game = new Game();
        game.Restart("Dropdown Sample");
        // With neither dropdown chosen, the button reports an error instead of values.
        game.Do("click Dropdown Sample OnButtonClick");
        Assert.Equal("Error: Please make a selection", Game.Text("Selection Text"));
        // A placeholder dropdown counts as chosen once it is set to 0. The text lists the first
        // dropdown's value, then the placeholder dropdown's value.
        game.Do("pick Dropdown 2", "pick Dropdown With Placeholder 0", "click Dropdown Sample OnButtonClick");
        Assert.Equal("Selected values:\n2 - 0", Game.Text("Selection Text"));
    }
}
