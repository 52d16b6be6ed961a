/*
 * Keeps the player's coins, item counts, sea creature interaction flags and three equipment slots
 * in static fields, so any script can read or change them through static methods without a
 * reference to this component. Start first gives every missing PlayerPrefs key a default value. It
 * then loads every key into freshly allocated arrays, so the array-based methods only work once a
 * PlayerDatabase has started. Each setter changes the in-memory value first and then writes it
 * back under the same key, keeping memory and PlayerPrefs in step. Items and creatures are looked
 * up by the same strings used as PlayerPrefs keys, and each string maps to a fixed array index.
 */
using UnityEngine;

public class PlayerDatabase : MonoBehaviour
{
    // Se declaran las variables
    static int coins;
    /// <summary>
    /// Seven counts, with indices 0 to 6 following the name order used in setItemAmount and
    /// getItemAmount.
    /// </summary>
    static int[] itemsAmount;
    /// <summary>
    /// Three slots holding item indices in itemsAmount order, where -1 means nothing is equipped.
    /// </summary>
    static int[] equippedItems;
    /// <summary>
    /// Nine flags that PlayerPrefs stores as 1 for true and 0 for false.
    /// </summary>
    static bool[] seaCreatureInteracted;

    // Se inicializan
    private void Start()
    {
        // The arrays are allocated on every Start, before any key is read; until then, calls that
        // index them hit a null array.
        itemsAmount = new int[7];
        equippedItems = new int[3];
        seaCreatureInteracted = new bool[9];

        // These blocks only create missing keys, because the values assigned inside them are
        // replaced by the loads further down.
        if (!PlayerPrefs.HasKey("Coins"))
        {
            PlayerPrefs.SetInt("Coins", 0);
            coins = 0;
        }
        
        if (!PlayerPrefs.HasKey("Health Potion"))
        {
            PlayerPrefs.SetInt("Health Potion", 0);
            itemsAmount[0] = 0;
        }
        if (!PlayerPrefs.HasKey("Hint Potion"))
        {
            PlayerPrefs.SetInt("Hint Potion", 0);
            itemsAmount[1] = 0;
        }
        if (!PlayerPrefs.HasKey("Double Coin Potion"))
        {
            PlayerPrefs.SetInt("Double Coin Potion", 0);
            itemsAmount[2] = 0;
        }
        if (!PlayerPrefs.HasKey("Cheap Flipper"))
        {
            PlayerPrefs.SetInt("Cheap Flipper", 0);
            itemsAmount[3] = 0;
        }
        if (!PlayerPrefs.HasKey("Premium Flipper"))
        {
            PlayerPrefs.SetInt("Premium Flipper", 0);
            itemsAmount[4] = 0;
        }
        if (!PlayerPrefs.HasKey("Trashbag"))
        {
            PlayerPrefs.SetInt("Trashbag", 0);
            itemsAmount[5] = 0;
        }
        if (!PlayerPrefs.HasKey("Net Bag"))
        {
            PlayerPrefs.SetInt("Net Bag", 0);
            itemsAmount[6] = 0;
        }

        if (!PlayerPrefs.HasKey("Cardinal")) 
        {
            PlayerPrefs.SetInt("Cardinal", 0);
            seaCreatureInteracted[0] = false;
        }
        if (!PlayerPrefs.HasKey("Dugong"))
        {
            PlayerPrefs.SetInt("Dugong", 0);
            seaCreatureInteracted[1] = false;
        }
        if (!PlayerPrefs.HasKey("Hammerhead"))
        {
            PlayerPrefs.SetInt("Hammerhead", 0);
            seaCreatureInteracted[2] = false;
        }
        if (!PlayerPrefs.HasKey("Manta Ray"))
        {
            PlayerPrefs.SetInt("Manta Ray", 0);
            seaCreatureInteracted[3] = false;
        }
        if (!PlayerPrefs.HasKey("Napoleon"))
        {
            PlayerPrefs.SetInt("Napoleon", 0);
            seaCreatureInteracted[4] = false;
        }
        if (!PlayerPrefs.HasKey("Sea Horse"))
        {
            PlayerPrefs.SetInt("Sea Horse", 0);
            seaCreatureInteracted[5] = false;
        }
        if (!PlayerPrefs.HasKey("Sea Turtle"))
        {
            PlayerPrefs.SetInt("Sea Turtle", 0);
            seaCreatureInteracted[6] = false;
        }
        if (!PlayerPrefs.HasKey("Sea Urchin"))
        {
            PlayerPrefs.SetInt("Sea Urchin", 0);
            seaCreatureInteracted[7] = false;
        }
        if (!PlayerPrefs.HasKey("Sunfish"))
        {
            PlayerPrefs.SetInt("Sunfish", 0);
            seaCreatureInteracted[8] = false;
        }

        // Seeding the slots matters because GetInt returns 0 for a missing key, which would read
        // as item index 0 instead of an empty slot.
        if (!PlayerPrefs.HasKey("Slot 1"))
        {
            PlayerPrefs.SetInt("Slot 1", -1);
            equippedItems[0] = -1;
        }
        if (!PlayerPrefs.HasKey("Slot 2"))
        {
            PlayerPrefs.SetInt("Slot 2", -1);
            equippedItems[1] = -1;
        }
        if (!PlayerPrefs.HasKey("Slot 3"))
        {
            PlayerPrefs.SetInt("Slot 3", -1);
            equippedItems[2] = -1;
        }

        // The loads use the same key-to-index order as the setters and getters, so a saved value
        // comes back into the same slot.
        coins = PlayerPrefs.GetInt("Coins");

        itemsAmount[0] = PlayerPrefs.GetInt("Health Potion");
        itemsAmount[1] = PlayerPrefs.GetInt("Hint Potion");
        itemsAmount[2] = PlayerPrefs.GetInt("Double Coin Potion");
        itemsAmount[3] = PlayerPrefs.GetInt("Cheap Flipper");
        itemsAmount[4] = PlayerPrefs.GetInt("Premium Flipper");
        itemsAmount[5] = PlayerPrefs.GetInt("Trashbag");
        itemsAmount[6] = PlayerPrefs.GetInt("Net Bag");

        // Only a stored 1 counts as interacted, so any other stored value loads as false.
        seaCreatureInteracted[0] = PlayerPrefs.GetInt("Cardinal") == 1;
        seaCreatureInteracted[1] = PlayerPrefs.GetInt("Dugong") == 1;
        seaCreatureInteracted[2] = PlayerPrefs.GetInt("Hammerhead") == 1;
        seaCreatureInteracted[3] = PlayerPrefs.GetInt("Manta Ray") == 1;
        seaCreatureInteracted[4] = PlayerPrefs.GetInt("Napoleon") == 1;
        seaCreatureInteracted[5] = PlayerPrefs.GetInt("Sea Horse") == 1;
        seaCreatureInteracted[6] = PlayerPrefs.GetInt("Sea Turtle") == 1;
        seaCreatureInteracted[7] = PlayerPrefs.GetInt("Sea Urchin") == 1;
        seaCreatureInteracted[8] = PlayerPrefs.GetInt("Sunfish") == 1;

        equippedItems[0] = PlayerPrefs.GetInt("Slot 1");
        equippedItems[1] = PlayerPrefs.GetInt("Slot 2");
        equippedItems[2] = PlayerPrefs.GetInt("Slot 3");
    }

    /// <summary>
    /// This adds to the balance instead of replacing it, so a negative value spends coins: a
    /// balance of 10 with setCoins(-6) leaves 4, which is then saved under "Coins". Nothing here
    /// stops the balance from going below zero, so the shop compares getCoins against the price
    /// before calling.
    /// </summary>
    public static void setCoins(int value)
    {
        coins += value;
        PlayerPrefs.SetInt("Coins", coins);
    }
    
    public static int getCoins()
    {
        return coins;
    }

    /// <summary>
    /// It returns true as soon as any of the nine flags is set and false if none are, and
    /// TriviaEntryScript uses this to decide whether trivia can be entered.
    /// </summary>
    public static bool isEverInteracted()
    {
        for (int i = 0; i < 9; i++)
        {
            if (seaCreatureInteracted[i])
                return true;
        }
        return false;
    }
    
    /// <summary>
    /// Adds value to the named item's count and saves the result, so a Trashbag count of 1 followed
    /// by setItemAmount("Trashbag", 1) makes index 5 equal 2; a name that matches nothing changes
    /// nothing.
    /// </summary>
    public static void setItemAmount(string itemName, int value)
    {
        if (itemName == "Health Potion")
        {
            itemsAmount[0] += value;
            PlayerPrefs.SetInt("Health Potion", itemsAmount[0]);
        }

        else if (itemName == "Hint Potion")
        {
            itemsAmount[1] += value;
            PlayerPrefs.SetInt("Hint Potion", itemsAmount[1]);
        }

        else if (itemName == "Double Coin Potion")
        {
            itemsAmount[2] += value;
            PlayerPrefs.SetInt("Double Coin Potion", itemsAmount[2]);
        }

        else if (itemName == "Cheap Flipper")
        {
            itemsAmount[3] += value;
            PlayerPrefs.SetInt("Cheap Flipper", itemsAmount[3]);
        }

        else if (itemName == "Premium Flipper")
        {
            itemsAmount[4] += value;
            PlayerPrefs.SetInt("Premium Flipper", itemsAmount[4]);
        }

        else if (itemName == "Trashbag")
        {
            itemsAmount[5] += value;
            PlayerPrefs.SetInt("Trashbag", itemsAmount[5]);
        }

        else if (itemName == "Net Bag")
        {
            itemsAmount[6] += value;
            PlayerPrefs.SetInt("Net Bag", itemsAmount[6]);
        }
    }

    /// <summary>
    /// A name that matches nothing returns -1, which keeps it apart from a real count of 0.
    /// </summary>
    public static int getItemAmount(string itemName)
    {
        if (itemName == "Health Potion")
        {
            return itemsAmount[0];
        }

        else if (itemName == "Hint Potion")
        {
            return itemsAmount[1];
        }

        else if (itemName == "Double Coin Potion")
        {
            return itemsAmount[2];
        }

        else if (itemName == "Cheap Flipper")
        {
            return itemsAmount[3];
        }

        else if (itemName == "Premium Flipper")
        {
            return itemsAmount[4];
        }

        else if (itemName == "Trashbag")
        {
            return itemsAmount[5];
        }

        else if (itemName == "Net Bag")
        {
            return itemsAmount[6];
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Flags can only be set to true, since no method here clears them, and a name that matches
    /// nothing is ignored.
    /// </summary>
    public static void setCreatureInteracted(string creatureName)
    {
        if (creatureName == "Cardinal")
        {
            seaCreatureInteracted[0] = true;
            PlayerPrefs.SetInt("Cardinal", 1);
        }

        else if (creatureName == "Dugong")
        {
            seaCreatureInteracted[1] = true;
            PlayerPrefs.SetInt("Dugong", 1);
        }

        else if (creatureName == "Hammerhead")
        {
            seaCreatureInteracted[2] = true;
            PlayerPrefs.SetInt("Hammerhead", 1);
        }

        else if (creatureName == "Manta Ray")
        {
            seaCreatureInteracted[3] = true;
            PlayerPrefs.SetInt("Manta Ray", 1);
        }

        else if (creatureName == "Napoleon")
        {
            seaCreatureInteracted[4] = true;
            PlayerPrefs.SetInt("Napoleon", 1);
        }

        else if (creatureName == "Sea Horse")
        {
            seaCreatureInteracted[5] = true;
            PlayerPrefs.SetInt("Sea Horse", 1);
        }

        else if (creatureName == "Sea Turtle")
        {
            seaCreatureInteracted[6] = true;
            PlayerPrefs.SetInt("Sea Turtle", 1);
        }

        else if (creatureName == "Sea Urchin")
        {
            seaCreatureInteracted[7] = true;
            PlayerPrefs.SetInt("Sea Urchin", 1);
        }

        else if (creatureName == "Sunfish")
        {
            seaCreatureInteracted[8] = true;
            PlayerPrefs.SetInt("Sunfish", 1);
        }
    }

    /// <summary>
    /// A name that matches nothing returns false, the same answer as for a creature that has not
    /// been interacted with.
    /// </summary>
    public static bool isSeaCreatureInteracted(string creatureName)
    {
        if (creatureName == "Cardinal")
        {
            return seaCreatureInteracted[0];
        }

        else if (creatureName == "Dugong")
        {
            return seaCreatureInteracted[1];
        }

        else if (creatureName == "Hammerhead")
        {
            return seaCreatureInteracted[2];
        }

        else if (creatureName == "Manta Ray")
        {
            return seaCreatureInteracted[3];
        }

        else if (creatureName == "Napoleon")
        {
            return seaCreatureInteracted[4];
        }

        else if (creatureName == "Sea Horse")
        {
            return seaCreatureInteracted[5];
        }

        else if (creatureName == "Sea Turtle")
        {
            return seaCreatureInteracted[6];
        }

        else if (creatureName == "Sea Urchin")
        {
            return seaCreatureInteracted[7];
        }

        else if (creatureName == "Sunfish")
        {
            return seaCreatureInteracted[8];
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The array is written before the index is checked, so an index outside 0 to 2 throws before
    /// anything is saved; indices 0, 1 and 2 are saved under "Slot 1", "Slot 2" and "Slot 3".
    /// </summary>
    public static void setEquipped(int index, int item)
    {
            equippedItems[index] = item;

        if (index == 0)
        {
            PlayerPrefs.SetInt("Slot 1", equippedItems[0]);
        }
        else if (index == 1)
        {
            PlayerPrefs.SetInt("Slot 2", equippedItems[1]);
        }
        else if (index == 2)
        {
            PlayerPrefs.SetInt("Slot 3", equippedItems[2]);
        }
    }
    /// <summary>
    /// Returns -1 for a slot that was never set, otherwise the stored item index, which TrashScript
    /// compares against 5 and 6 to add bonus coins.
    /// </summary>
    public static int getEquipped(int index)
    {
        return equippedItems[index];
    }
}
