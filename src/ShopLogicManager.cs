using System.Collections.Generic;
using UnityEngine;
using TMPro;

// Define la clase Item
[System.Serializable]
public class Item
{
    public string name;
    public string description;
    public int price;
}

public class ShopLogicManager : MonoBehaviour
{
    // Referencia a los componentes de la UI
    public TMP_Text coinAmount;
    public TMP_Text itemName;
    public TMP_Text itemDescription;

    // Referencia a los componentes de sonido
    public AudioSource buySFX;
    public AudioSource meowwSFX;

    // Lista de items disponibles
    public List<Item> items;

    // Declaracion de variables
    int currItem;

    void Start()
    {
        // Inicializa el indice del item a comprar o ver
        currItem = 0;

        // Se actualiza la cantidad de monedas y el item con el que se interactua por defecto
        updateCoin();
        updateItem();
    }

    // Cuando se presiona el boton de Meoww, el reproductor de audio para el sonido se activa
    public void meowwPlayer()
    {
        meowwSFX.Play();
    }

    // Se actualiza el texto de monedas de la tienda para ver el saldo actual
    public void updateCoin()
    {
        coinAmount.text = PlayerDatabase.getCoins().ToString();
    }

    // Se actualiza el texto del nombre y descripcion del item con el que se interactua acutalmente
    public void updateItem()
    {
        // currItem must be a valid index into items, so the list needs at least seven entries in
        // the inspector for selectItem7.
        itemName.text = items[currItem].name;
        itemDescription.text = items[currItem].description;
    }

    // Se revisa qué items se compró
    public void buyItem()
    {
        // currItem doubles as the PlayerDatabase item index; prices are fixed here, whatever
        // Item.price holds. When the balance is too low nothing happens, with no sound or message.
        if (currItem == 0 && PlayerDatabase.getCoins() >= 6)
        {
            PlayerDatabase.setCoins(-6);
            PlayerDatabase.setItemAmount("Health Potion", 1);
            buyFunctions();
        }
        else if (currItem == 1 && PlayerDatabase.getCoins() >= 4)
        {
            PlayerDatabase.setCoins(-4);
            PlayerDatabase.setItemAmount("Hint Potion", 1);
            buyFunctions();
        }
        else if (currItem == 2 && PlayerDatabase.getCoins() >= 5)
        {
            PlayerDatabase.setCoins(-5);
            PlayerDatabase.setItemAmount("Double Coin Potion", 1);
            buyFunctions();
        }
        else if (currItem == 3 && PlayerDatabase.getCoins() >= 50)
        {
            PlayerDatabase.setCoins(-50);
            PlayerDatabase.setItemAmount("Cheap Flipper", 1);
            buyFunctions();
        }
        else if (currItem == 4 && PlayerDatabase.getCoins() >= 75)
        {
            PlayerDatabase.setCoins(-75);
            PlayerDatabase.setItemAmount("Premium Flipper", 1);
            buyFunctions();
        }
        else if (currItem == 5 && PlayerDatabase.getCoins() >= 100)
        {
            PlayerDatabase.setCoins(-100);
            PlayerDatabase.setItemAmount("Trashbag", 1);
            buyFunctions();
        }
        else if (currItem == 6 && PlayerDatabase.getCoins() >= 200)
        {
            PlayerDatabase.setCoins(-200);
            PlayerDatabase.setItemAmount("Net Bag", 1);
            buyFunctions();
        }
    }

    // Cuando se compra exitosamente un item, se realiza el siguente conjunto de funciones
    private void buyFunctions()
    {
        // Only the coin label is refreshed; the description text does not change after a purchase.
        buySFX.Play();
        updateCoin();
    }

    // Se selecciona el por cual item se está preguntando
    public void selectItem1()
    {
        currItem = 0;
        updateItem();
    }
    public void selectItem2()
    {
        currItem = 1;
        updateItem();
    }
    public void selectItem3()
    {
        currItem = 2;
        updateItem();
    }
    public void selectItem4()
    {
        currItem = 3;
        updateItem();
    }
    public void selectItem5()
    {
        currItem = 4;
        updateItem();
    }
    public void selectItem6()
    {
        currItem = 5;
        updateItem();
    }
    public void selectItem7()
    {
        currItem = 6;
        updateItem();
    }
}
