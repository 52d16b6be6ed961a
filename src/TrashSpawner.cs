using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scatters 15 random pieces of litter inside fixed world bounds when the scene starts.
/// </summary>
public class TrashSpawner : MonoBehaviour
{
    // Se definen los limites entre los cuales puede aparecer la basura
    private float xPositiveBoundary = 18.54f;
    private float xNegativeBoundary = -18.54f;
    private float yPositiveBoundary = 3.12f;
    private float yNegativeBoundary = -5.37f;

    // Declaracion de variables para las posiciones de x y de y posibles donde la basura aparecerá
    private float xPos;
    private float yPos;

    // Lista de objetos de basura a instanciar
    public List<GameObject> trashes;

    void Start()
    {
        for (int i = 0; i < 15; i++)
        {
            // Se asigna la posicion de los objetos de basura
            xPos = UnityEngine.Random.Range(xNegativeBoundary, xPositiveBoundary);
            // About one piece in five may land anywhere between -5.37 and 3.12 in y; the rest stay
            // low, between -5.37 and -2.5.
            if (Random.Range(0, 5) == 0)
            {
                yPos = Random.Range(yNegativeBoundary, yPositiveBoundary);
            }
            else
            {
                yPos = Random.Range(yNegativeBoundary, -2.5f);
            }

            // Se instancia aleatoriamente un objeto de basura
            Instantiate(trashes[Random.Range(0, trashes.Count)], new Vector3(xPos, yPos, -0.4f), transform.rotation);
        }
    }
}
