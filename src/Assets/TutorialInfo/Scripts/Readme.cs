using UnityEngine;

#pragma warning disable 0649

// <summary>
// This scriptable object contains the contents of the welcome screen
// </summary>
public class Readme : ScriptableObject
{
    /// <summary>
    /// Serializable so each section is saved in the asset and editable in the Inspector.
    /// </summary>
    [System.Serializable]
    public class Section
    {
        public string heading, text, linkText, url;
    }

    public Texture2D icon;
    public string title;
    public Section[] sections;
    public bool loadedLayout;
}
#pragma warning restore 0649
