/*
 * Serializable record of one creature's encyclopedia page: text fields and a photo.
 */
using UnityEngine;

[System.Serializable]
public class CreatureFacts
{
    public string name;
    public string habitat;
    public string diet;
    public string IUCNRedList;
    public string paragraphDescription;
    public Sprite photo; 
}
