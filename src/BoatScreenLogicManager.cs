/*
 * Drives the boat screen's inventory and loadout. On load it fills the coin and per-item counts
 * from PlayerDatabase and shows the three equip slots. UI buttons then select one of seven items
 * and assign it to a slot. Items are ints 0 to 6 shared by itemAmounts, itemNames,
 * itemDescriptions, itemSprites and the item strings passed to PlayerDatabase, so all of these
 * must use one order. Slots are stored in PlayerDatabase as item ids, with -1 meaning empty.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class BoatScreenLogicManager : MonoBehaviour
{
    public TMP_Text coinAmount;
    public TMP_Text itemName;
    public TMP_Text itemDescription;
    /// <summary>
    /// Seven labels by item id: Health Potion, Hint Potion, Double Coin Potion, Cheap Flipper,
    /// Premium Flipper, Trashbag, Net Bag.
    /// </summary>
    public List<TMP_Text> itemAmounts;
    /// <summary>
    /// Indexed directly by the id stored in an equip slot, so it needs an entry for every id that
    /// can be equipped.
    /// </summary>
    public List<Sprite> itemSprites;
    /// <summary>
    /// One image per equip slot; indices 0 to 2 match the slot numbers given to
    /// PlayerDatabase.setEquipped.
    /// </summary>
    public List<GameObject> equippedItemsImage;
    public List<string> itemNames;
    public List<string> itemDescriptions;
    /// <summary>
    /// Written by the selectItem handlers and read by the equip handlers, so an equip press uses
    /// the item selected last, or the field's starting value if none was selected.
    /// </summary>
    public int currentSelectedItem;


    // Start is called before the first frame update
    void Start()
    {
        itemName.text = "";
        itemDescription.text = "";               
        coinAmount.text = PlayerDatabase.getCoins().ToString();

        itemAmounts[0].text = PlayerDatabase.getItemAmount("Health Potion").ToString();
        itemAmounts[1].text = PlayerDatabase.getItemAmount("Hint Potion").ToString();
        itemAmounts[2].text = PlayerDatabase.getItemAmount("Double Coin Potion").ToString();
        itemAmounts[3].text = PlayerDatabase.getItemAmount("Cheap Flipper").ToString();
        itemAmounts[4].text = PlayerDatabase.getItemAmount("Premium Flipper").ToString();
        itemAmounts[5].text = PlayerDatabase.getItemAmount("Trashbag").ToString();
        itemAmounts[6].text = PlayerDatabase.getItemAmount("Net Bag").ToString();

        // A stored -1 hides the slot image; any other value picks a sprite, so a stored 4 shows
        // itemSprites[4], and the image keeps the active state it has in the scene.
        for (int i = 0; i < 3; i++){
            if (PlayerDatabase.getEquipped(i) == -1){
                equippedItemsImage[i].SetActive(false);
            }
            else{
                equippedItemsImage[i].GetComponent<UnityEngine.UI.Image>().sprite = itemSprites[PlayerDatabase.getEquipped(i)];
            }
        }

    }

    /// <summary>
    /// Each selectItemN stores id N-1 and shows entry N-1 of itemNames and itemDescriptions.
    /// </summary>
    public void selectItem1(){
        currentSelectedItem = 0;
        itemName.text = itemNames[0];
        itemDescription.text = itemDescriptions[0];
    }

    public void selectItem2(){
        currentSelectedItem = 1;
        itemName.text = itemNames[1];
        itemDescription.text = itemDescriptions[1];
    }

    public void selectItem3(){
        currentSelectedItem = 2;
        itemName.text = itemNames[2];
        itemDescription.text = itemDescriptions[2];
    }

    public void selectItem4(){
        currentSelectedItem = 3;
        itemName.text = itemNames[3];
        itemDescription.text = itemDescriptions[3];
    }

    public void selectItem5(){
        currentSelectedItem = 4;
        itemName.text = itemNames[4];
        itemDescription.text = itemDescriptions[4];
    }

    public void selectItem6(){
        currentSelectedItem = 5;
        itemName.text = itemNames[5];
        itemDescription.text = itemDescriptions[5];
    }

    public void selectItem7(){
        currentSelectedItem = 6;
        itemName.text = itemNames[6];
        itemDescription.text = itemDescriptions[6];
    }

    /// <summary>
    /// Empties all three slots in PlayerDatabase and on screen; held item counts are left as they
    /// are.
    /// </summary>
    public void unequipAll(){
        for (int i = 0; i < 3; i++){
            PlayerDatabase.setEquipped(i, -1);
            equippedItemsImage[i].SetActive(false);
        }
    }

    /// <summary>
    /// Only the selected item is checked, and it is refused when its held count is exactly 0. With
    /// id 3 selected and 0 Cheap Flippers the slot stays as it was; with 2 Cheap Flippers, slot 0
    /// becomes 3 and shows itemSprites[3]. An id outside 0 to 6 matches no branch and is accepted.
    /// </summary>
    public void equipSlot1(){
        bool isAvailable = true;
        if (currentSelectedItem == 0 && PlayerDatabase.getItemAmount("Health Potion") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 1 && PlayerDatabase.getItemAmount("Hint Potion") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 2 && PlayerDatabase.getItemAmount("Double Coin Potion") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 3 && PlayerDatabase.getItemAmount("Cheap Flipper") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 4 && PlayerDatabase.getItemAmount("Premium Flipper") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 5 && PlayerDatabase.getItemAmount("Trashbag") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 6 && PlayerDatabase.getItemAmount("Net Bag") == 0){
            isAvailable = false;
        }
        
        if (isAvailable){
            PlayerDatabase.setEquipped(0, currentSelectedItem);
            // The sprite comes from the value read back through getEquipped(0), so the image shows
            // what PlayerDatabase now holds for the slot.
            equippedItemsImage[0].GetComponent<UnityEngine.UI.Image>().sprite = itemSprites[PlayerDatabase.getEquipped(0)];
            equippedItemsImage[0].SetActive(true);
        }
    }

    /// <summary>
    /// Same check as equipSlot1, writing slot 1; each slot is checked on its own, so one id can
    /// fill several slots.
    /// </summary>
    public void equipSlot2(){
        bool isAvailable = true;
        if (currentSelectedItem == 0 && PlayerDatabase.getItemAmount("Health Potion") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 1 && PlayerDatabase.getItemAmount("Hint Potion") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 2 && PlayerDatabase.getItemAmount("Double Coin Potion") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 3 && PlayerDatabase.getItemAmount("Cheap Flipper") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 4 && PlayerDatabase.getItemAmount("Premium Flipper") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 5 && PlayerDatabase.getItemAmount("Trashbag") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 6 && PlayerDatabase.getItemAmount("Net Bag") == 0){
            isAvailable = false;
        }
        
        if (isAvailable){
            PlayerDatabase.setEquipped(1, currentSelectedItem);
            equippedItemsImage[1].GetComponent<UnityEngine.UI.Image>().sprite = itemSprites[PlayerDatabase.getEquipped(1)];
            equippedItemsImage[1].SetActive(true);
        }
    }

    /// <summary>
    /// Same check as equipSlot1, writing slot 2 and its image.
    /// </summary>
    public void equipSlot3(){
        bool isAvailable = true;
        if (currentSelectedItem == 0 && PlayerDatabase.getItemAmount("Health Potion") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 1 && PlayerDatabase.getItemAmount("Hint Potion") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 2 && PlayerDatabase.getItemAmount("Double Coin Potion") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 3 && PlayerDatabase.getItemAmount("Cheap Flipper") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 4 && PlayerDatabase.getItemAmount("Premium Flipper") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 5 && PlayerDatabase.getItemAmount("Trashbag") == 0){
            isAvailable = false;
        }
        else if (currentSelectedItem == 6 && PlayerDatabase.getItemAmount("Net Bag") == 0){
            isAvailable = false;
        }
        
        if (isAvailable){
            PlayerDatabase.setEquipped(2, currentSelectedItem);
            equippedItemsImage[2].GetComponent<UnityEngine.UI.Image>().sprite = itemSprites[PlayerDatabase.getEquipped(2)];
            equippedItemsImage[2].SetActive(true);
        }
    }
}
