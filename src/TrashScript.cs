using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One piece of collectable litter; it pays coins when E is pressed while the player's trigger
/// overlaps it.
/// </summary>
public class TrashScript : MonoBehaviour
{
    // Se declaran los objetos
    public GameObject trash;

    // Se declaran los sprites asociados al cambio de estado de basura
    public Sprite trashNormal;
    public Sprite trashSelected;

    // Se comprueba si esta basura se puede recolectar
    private bool canPickUpTrash;

    private void Update()
    {
        if (canPickUpTrash)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                // The base reward is 1 coin. The first slot holding a bag adds its bonus and ends
                // the search, so bags never stack: Net Bag (6) gives 3 in total, Trashbag (5)
                // gives 2.
                PlayerDatabase.setCoins(1);

                for (int i = 0; i < 3; i++)
                {
                    if (PlayerDatabase.getEquipped(i) == 6)    // Net Bag
                    {
                        PlayerDatabase.setCoins(2);
                        break;
                    }
                    else if (PlayerDatabase.getEquipped(i) == 5)
                    {
                        PlayerDatabase.setCoins(1);
                        break;
                    }
                }

                // Se destruye la instancia específica de basura
                Destroy(trash);
            }
        }
    }

    // Cuando el objeto se acerce a una instancia de basura, esta se cambia su sprite por un sprite de que esta seleccionada.
    // Además se activa la variable de que se puede recolectar la basura.
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Any collider entering the trigger highlights it, not only the player's.
        trash.GetComponent<SpriteRenderer>().sprite = trashSelected;
        canPickUpTrash = true;
    }

    // Cuando el objeto se aleja de una instancia de basura, esta se cambia su sprite a su estado normal.
    // Además se desactiva la variable de que se puede recolectar la basura.
    private void OnTriggerExit2D(Collider2D collision)
    {
        trash.GetComponent<SpriteRenderer>().sprite = trashNormal;
        canPickUpTrash = false;
    }
}
