// The scenes, built in code as the engine's scene files would hold them, with what their scripts
// need set as the Inspector would. Art is a blank Sprite named for its role; writing the scenes
// held and the code does not (descriptions, facts, dialogue, questions) is a numbered placeholder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code and wires each script's fields before the engine's first frame
/// reaches them. Register stores one builder per scene name in EngineHost, and
/// SceneManager.LoadScene runs the matching builder. Each builder creates objects through Make,
/// Label and Button, then assigns the results to the scripts' public fields, or to private ones
/// through Serialize. Items, Prices and Creatures are parallel tables read by index, so their
/// orders must stay aligned with one another. Litter builds prefabs that MakeAsset removes from the
/// scene, so only the scripts that receive them can copy them.
/// </summary>
public static class Scenes
{
    /// <summary>Item names in PlayerDatabase's order, with the prices buyItem charges.</summary>
    public static readonly string[] Items =
        { "Health Potion", "Hint Potion", "Double Coin Potion", "Cheap Flipper", "Premium Flipper", "Trashbag", "Net Bag" };
    /// <summary>
    /// Read only by ShopScreen through Prices[i], so it needs one entry per item in Items; an item
    /// added without a price makes the shop build throw IndexOutOfRangeException.
    /// </summary>
    static readonly int[] Prices = { 6, 4, 5, 50, 75, 100, 200 };

    /// <summary>The nine creatures in PlayerDatabase's order, three a world.</summary>
    public static readonly string[] Creatures =
        { "Cardinal", "Dugong", "Hammerhead", "Manta Ray", "Napoleon", "Sea Horse", "Sea Turtle", "Sea Urchin", "Sunfish" };

    /// <summary>The creatures whose talks run 16 lines, 8 a side; the others run 14.</summary>
    static readonly string[] LongTalks = { "Hammerhead", "Napoleon", "Sea Urchin", "Sunfish" };

    /// <summary>Registers each scene's builder under the name the scripts load it by (the build settings).</summary>
    public static void Register()
    {
        // Each call assigns into a dictionary, so registering a name twice keeps only the later
        // builder.
        EngineHost.RegisterScene("Home Screen", HomeScreen);
        // Builds the map as a single object with MapMenu and sets none of its fields.
        EngineHost.RegisterScene("Map Screen", () => Make("Map Menu").AddComponent<MapMenu>());
        EngineHost.RegisterScene("Shop Screen", ShopScreen);
        EngineHost.RegisterScene("Boat Scene", BoatScene);
        EngineHost.RegisterScene("Encyclopedia", Encyclopedia);
        EngineHost.RegisterScene("Dropdown Sample", DropdownSampleScene);
        // Each lambda passes a fixed world number, so all three worlds share World and differ only
        // in which creatures they get and whether the bonus entry exists.
        EngineHost.RegisterScene("World 1", () => World(1));
        EngineHost.RegisterScene("World 2", () => World(2));
        EngineHost.RegisterScene("World 3", () => World(3));
        EngineHost.RegisterScene("Trivia", Trivia);
        EngineHost.RegisterScene("Bonus Minigame", BonusMinigame);
    }

    static void HomeScreen()
    {
        GameObject menu = Make("Main Menu");
        // The tag and the AudioSource sit on the same object, so whatever finds this object by the
        // tag also finds a source on it.
        menu.tag = "MainThemeAudio";
        menu.AddComponent<AudioSource>();
        MainMenuScript script = menu.AddComponent<MainMenuScript>();
        script.mainMenuScreen = Make("Main Menu Screen");
        // These start inactive; the credits scroll is a child of the credits screen, so it is
        // inactive in hierarchy and Shell.Find cannot match it until that screen is switched on.
        script.controlsScreen = Make("Controls Screen", active: false);
        script.creditsScreen = Make("Credits Screen", active: false);
        script.creditsScroll = Make("Credits Scroll", script.creditsScreen);
        Make("Player Database").AddComponent<PlayerDatabase>();
    }

    static void ShopScreen()
    {
        GameObject shop = Make("Shop");
        ShopLogicManager logic = shop.AddComponent<ShopLogicManager>();
        logic.coinAmount = Label("Coin Label");
        logic.itemName = Label("Item Name");
        logic.itemDescription = Label("Item Description");
        logic.buySFX = Make("Buy Sound").AddComponent<AudioSource>();
        logic.meowwSFX = Make("Meoww Sound").AddComponent<AudioSource>();
        // Builds the shop list from the item's index: for i = 3 this gives "Cheap Flipper", "Item
        // description 4" and the price Prices[3] = 50.
        logic.items = Items.Select((item, i) => new Item { name = item, description = $"Item description {i + 1}", price = Prices[i] }).ToList();
        shop.AddComponent<ShopWarpButtons>();
    }

    static void BoatScene()
    {
        GameObject boat = Make("Boat");
        BoatScreenLogicManager logic = boat.AddComponent<BoatScreenLogicManager>();
        logic.coinAmount = Label("Coin Label");
        logic.itemName = Label("Item Name");
        logic.itemDescription = Label("Item Description");
        // Amount labels, sprites, names and descriptions are all built from Items in the same
        // order, so one index refers to the same item in every list.
        logic.itemAmounts = Items.Select(item => Label(item + " Amount")).ToList();
        logic.itemSprites = Items.Select(item => new Sprite(item)).ToList();
        // Range(1, 3) yields 1, 2 and 3, which gives "Slot 1" through "Slot 3"; the next line
        // gives each slot an Image so a sprite can be shown in it.
        logic.equippedItemsImage = Enumerable.Range(1, 3).Select(slot => Make("Slot " + slot)).ToList();
        logic.equippedItemsImage.ForEach(slot => slot.AddComponent<Image>());
        logic.itemNames = Items.ToList();
        // Uses the same numbered descriptions as the shop, so an item at a given index has the
        // same text in both scenes.
        logic.itemDescriptions = Items.Select((item, i) => $"Item description {i + 1}").ToList();
        boat.AddComponent<BoatScreenButtons>();
    }

    static void Encyclopedia()
    {
        EncyclopediaLogicManager logic = Make("Encyclopedia").AddComponent<EncyclopediaLogicManager>();
        // Each creature's facts are numbered from its index, so the Dugong at index 1 gets
        // "Habitat 2", "Diet 2" and so on, and its photo sprite is named "Dugong Photo".
        logic.creatures = Creatures.Select((creature, i) => new CreatureFacts
        {
            name = creature,
            habitat = $"Habitat {i + 1}",
            diet = $"Diet {i + 1}",
            IUCNRedList = $"Status {i + 1}",
            paragraphDescription = $"Description {i + 1}",
            photo = new Sprite(creature + " Photo"),
        }).ToList();
        // Starts hidden, and because Shell.Find only matches active objects, clicking it fails
        // until the script shows it.
        logic.previousPageButton = Button("Previous Page", logic, "previousPage", active: false);
        logic.nextPageButton = Button("Next Page", logic, "nextPage");
        logic.creaturePicture = Make("Creature Picture").AddComponent<Image>();
        logic.pageNumber = Label("Page Number");
        logic.creatureName = Label("Creature Name");
        logic.creatureHabitat = Label("Habitat");
        logic.creatureDiet = Label("Diet");
        logic.creatureIUCN = Label("IUCN Status");
        logic.creatureDescription = Label("Description");
        logic.pageChangeSFX = Make("Page Sound").AddComponent<AudioSource>();
    }

    static void DropdownSampleScene()
    {
        DropdownSample sample = Make("Dropdown Sample").AddComponent<DropdownSample>();
        TMP_Dropdown withPlaceholder = Make("Dropdown With Placeholder").AddComponent<TMP_Dropdown>();
        // Only this dropdown is set to -1; the other one keeps the value a new TMP_Dropdown starts
        // with.
        withPlaceholder.value = -1;
        // These fields are private, so they are set by reflection; a misspelled field name makes
        // GetField return null and the scene build throw.
        Serialize(sample, "text", Label("Selection Text"));
        Serialize(sample, "dropdownWithoutPlaceholder", Make("Dropdown").AddComponent<TMP_Dropdown>());
        Serialize(sample, "dropdownWithPlaceholder", withPlaceholder);
    }

    static void World(int number)
    {
        GameObject player = Player(new Vector3(0, -3, 0));
        CameraMovement camera = Make("Main Camera").AddComponent<CameraMovement>();
        // The camera starts at the player's x and y, one unit nearer the viewer on z.
        camera.transform.position = new Vector3(0, -3, -1);
        camera.playerTransform = player.transform;

        GameObject ribbon = Make("Ribbon");
        RibbonScript ribbonScript = ribbon.AddComponent<RibbonScript>();
        ribbonScript.pauseScreen = Make("Pause Screen", active: false);

        // The world number selects three consecutive creatures: world 2 takes indexes 3, 4 and 5
        // (Manta Ray, Napoleon, Sea Horse) and places them at x -8, 0, 8 and y 1, 0, -1.
        for (int i = 0; i < 3; i++)
            Creature(Creatures[(number - 1) * 3 + i], new Vector3(-8 + 8 * i, 1 - i, 0), ribbon);

        GameObject boat = Make("Boat");
        boat.transform.position = new Vector3(14, 2, 0);
        BoatEntryScript entry = boat.AddComponent<BoatEntryScript>();
        entry.inputKeyGuide = Make("Boat Key Guide");
        entry.ribbonScript = ribbonScript;

        GameObject crab = Make("Trivia Crab");
        crab.transform.position = new Vector3(-14, -5, 0);
        TriviaEntryScript trivia = crab.AddComponent<TriviaEntryScript>();
        trivia.triviaCrab = crab;
        trivia.triviaCrabNormal = new Sprite("Crab");
        trivia.triviaCrabClose = new Sprite("Crab Close");
        crab.AddComponent<SpriteRenderer>().sprite = trivia.triviaCrabNormal;

        Make("Trash Spawner").AddComponent<TrashSpawner>().trashes = Litter(typeof(TrashScript));

        // Only World 1 gets the entry to the bonus minigame.
        if (number == 1)
        {
            GameObject bonus = Make("Bonus Minigame Entry");
            bonus.transform.position = new Vector3(-4, -5, 0);
            bonus.AddComponent<BonusMinigameEntry>();
        }
    }

    static void Creature(string creature, Vector3 position, GameObject ribbon)
    {
        // Script type names drop the spaces from the creature's name, so "Sea Turtle" loads
        // SeaTurtleMovement and SeaTurtleInteraction from Assembly-CSharp.
        string script = creature.Replace(" ", "");
        GameObject body = Make(creature);
        body.transform.position = position;
        body.AddComponent(Type.GetType(script + "Movement, Assembly-CSharp"));
        // The variable is dynamic because each creature has its own interaction type; its fields
        // are bound by name at run time, so a type that lacks one of them throws when the world is
        // built.
        dynamic talk = body.AddComponent(Type.GetType(script + "Interaction, Assembly-CSharp"));
        // Each side speaks 8 lines for a creature in LongTalks and 7 for the others, which gives
        // 16 or 14 lines in total.
        int lines = LongTalks.Contains(creature) ? 8 : 7;
        // The speaker and sentence labels are children of this inactive panel, so they stay hidden
        // until the panel is switched on.
        GameObject panel = Make(creature + " Dialogue", active: false);
        talk.interactionText = Make(creature + " Prompt", active: false);
        talk.interactionGeneralAssets = panel;
        talk.interactionMenu = Make(creature + " Menu", active: false);
        talk.ribbon = ribbon;
        talk.playerDialogue = Enumerable.Range(1, lines).Select(line => $"Player line {line}").ToList();
        talk.creatureDialogue = Enumerable.Range(1, lines).Select(line => $"{creature} line {line}").ToList();
        talk.speakerText = Label(creature + " Speaker", panel);
        talk.sentenceText = Label(creature + " Sentence", panel);
    }

    static void Trivia()
    {
        TriviaLogicManager logic = Make("Trivia").AddComponent<TriviaLogicManager>();
        logic.questionList = new List<QuestionBank>();
        // Five questions per creature: i / 5 picks the creature and i % 5 + 1 numbers the
        // question. The correct index (i + i / 5) % 4 moves the answer around, so i = 0 gives A, i
        // = 5 gives (5 + 1) % 4 = 2 (C), and i = 44 gives (44 + 8) % 4 = 0 (A).
        for (int i = 0; i < 45; i++)
        {
            logic.questionList.Add(new QuestionBank
            {
                topic = Creatures[i / 5],
                question = $"{Creatures[i / 5]} question {i % 5 + 1}",
                options = new List<string> { "Answer A", "Answer B", "Answer C", "Answer D" },
                correctAnswerIndex = (i + i / 5) % 4,
            });
        }
        logic.startUI = Make("Start Panel");
        // The assignment both stores the panel and keeps it for parenting; because the panel
        // starts inactive, every label and button under it stays hidden until the script switches
        // the panel on.
        GameObject gameplay = logic.gameplayUI = Make("Gameplay Panel", active: false);
        GameObject end = logic.endUI = Make("End Panel", active: false);
        logic.triviaMainBackground = Make("Trivia Background");
        logic.currQuestionText = Label("Question Number", gameplay);
        logic.scoreText = Label("Score", gameplay);
        logic.questionText = Label("Question", gameplay);
        logic.correctAnswerBox = new Sprite("Correct Box");
        logic.wrongAnswerBox = new Sprite("Wrong Box");
        // The out arguments write each option's text component and normal sprite straight into the
        // manager's fields.
        logic.optionABox = OptionBox("A", logic, gameplay, out logic.optionAText, out logic.optionANormalBox);
        logic.optionBBox = OptionBox("B", logic, gameplay, out logic.optionBText, out logic.optionBNormalBox);
        logic.optionCBox = OptionBox("C", logic, gameplay, out logic.optionCText, out logic.optionCNormalBox);
        logic.optionDBox = OptionBox("D", logic, gameplay, out logic.optionDText, out logic.optionDNormalBox);
        // Clicking Next calls initializeQuestion through the button's ClickTarget.
        logic.nextButton = Button("Next", logic, "initializeQuestion", gameplay);
        logic.finalScoreText = Label("Final Score", end);
        logic.coinRewardText = Label("Coin Reward", end);
        logic.wrongAnswerSFX = Make("Wrong Sound").AddComponent<AudioSource>();
        logic.correctAnswerSFX = Make("Correct Sound").AddComponent<AudioSource>();
        logic.endSFX = Make("End Sound").AddComponent<AudioSource>();
        // Take(3) keeps the first three items, the three potions, and builds their amount labels
        // and panels in that order.
        logic.itemAmounts = Items.Take(3).Select(item => Label(item + " Amount", gameplay)).ToList();
        logic.panels = Items.Take(3).Select(item => Make(item + " Panel", gameplay, active: false)).ToList();
    }

    static GameObject OptionBox(string letter, TriviaLogicManager logic, GameObject gameplay, out TMP_Text text, out Sprite normal)
    {
        // Each option's button calls optionA through optionD. Its Image starts with the same
        // Sprite object that is handed back as the normal box, so the stored normal sprite and the
        // starting sprite are one object.
        GameObject box = Button("Option " + letter, logic, "option" + letter, gameplay);
        box.AddComponent<Image>().sprite = normal = new Sprite($"Option {letter} Box");
        text = box.AddComponent<TextMeshProUGUI>();
        return box;
    }

    static void BonusMinigame()
    {
        BonusMinigameLogicManager logic = Make("Bonus Minigame").AddComponent<BonusMinigameLogicManager>();
        logic.pauseScreen = Make("Pause Screen", active: false);
        logic.startMenu = Make("Start Menu");
        logic.runningMenu = Make("Running Menu", active: false);
        logic.endMenu = Make("End Menu", active: false);
        // Each label is parented to its menu, so it is shown and hidden together with that menu.
        logic.trashPickedText = Label("Trash Picked", logic.runningMenu);
        logic.timeText = Label("Time", logic.runningMenu);
        logic.finalScoreText = Label("Final Score", logic.endMenu);
        logic.coinRewardText = Label("Coin Reward", logic.endMenu);
        // The player starts at the origin, half a unit toward the viewer on z.
        logic.player = Player(new Vector3(0, 0, -0.5f));
        // Uses the same five-piece litter as the worlds, but with the minigame's trash script in
        // place of the world one.
        logic.trashes = Litter(typeof(MinigameTrashScript));
    }

    /// <summary>The swimmer: its body, animator, trigger collider and movement.</summary>
    static GameObject Player(Vector3 position)
    {
        GameObject player = Make("Player");
        // Shell's enter and exit commands find the player by this tag and pass its Collider2D to
        // the trigger they send.
        player.tag = "Player";
        player.transform.position = position;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        player.AddComponent<CharacterMovement>();
        return player;
    }

    /// <summary>Five litter prefabs, each a sprite and the given script pointing at its own object.</summary>
    static List<GameObject> Litter(Type script)
    {
        var prefabs = new List<GameObject>();
        for (int i = 1; i <= 5; i++)
        {
            GameObject piece = Make("Litter " + i);
            // The variable is dynamic so that TrashScript and MinigameTrashScript can both be
            // filled in through fields with the same names.
            dynamic trash = piece.AddComponent(script);
            trash.trash = piece;
            trash.trashNormal = new Sprite($"Litter {i}");
            trash.trashSelected = new Sprite($"Litter {i} Selected");
            piece.AddComponent<SpriteRenderer>().sprite = trash.trashNormal;
            // Once MakeAsset has taken the piece out of EngineHost.Objects, it runs no frames, and
            // Find and Show skip it, so it lives only as a prefab in the returned list.
            EngineHost.MakeAsset(piece);
            prefabs.Add(piece);
        }
        return prefabs;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name);
        // A null parent leaves the object at the root; the active flag is set after parenting, so
        // a child of an inactive parent stays inactive in hierarchy even when it is active itself.
        gameObject.transform.parent = parent?.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Returns the new TextMeshProUGUI as a TMP_Text, the type the scripts' text fields take.
    /// </summary>
    static TMP_Text Label(string name, GameObject parent = null) => Make(name, parent).AddComponent<TextMeshProUGUI>();

    /// <summary>A button whose click calls the method on the target, while the button is shown and enabled.</summary>
    static GameObject Button(string name, MonoBehaviour target, string method, GameObject parent = null, bool active = true)
    {
        GameObject button = Make(name, parent, active);
        button.AddComponent<Button>();
        // Shell.Click goes through the object's components in order, and a ClickTarget answers
        // only when the clicked method name matches its own, so "click Next initializeQuestion"
        // reaches the trivia manager.
        ClickTarget click = button.AddComponent<ClickTarget>();
        click.target = target;
        click.method = method;
        return button;
    }

    /// <summary>Sets a private [SerializeField] field, as the engine does from the scene file.</summary>
    static void Serialize(MonoBehaviour component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
}
