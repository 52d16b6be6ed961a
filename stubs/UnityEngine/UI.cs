// Stand-in for the Unity engine's UI and TextMeshPro components: only the members the game's
// scripts call.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    /// <summary>A disabled button takes no clicks.</summary>
    public class Button : Behaviour
    {
    }
}

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_Dropdown : Behaviour
    {
        /// <summary>The chosen entry; -1 while a dropdown with a placeholder has nothing chosen.</summary>
        public int value { get; set; }
    }
}
