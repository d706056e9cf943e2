// Replacement of 2D Toolkit (tk2d): sprite collections and sprites. The art is missing, so every collection
// is a blank placeholder that only knows its sprites' names.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : Object
{
    readonly List<string> spriteNames = new List<string>();

    // Each name gets its own id on first ask.
    public int GetSpriteIdByName(string name)
    {
        if (!spriteNames.Contains(name))
            spriteNames.Add(name);
        return spriteNames.IndexOf(name);
    }

    public string SpriteName(int spriteId) { return spriteId >= 0 && spriteId < spriteNames.Count ? spriteNames[spriteId] : "-"; }
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
    public int spriteId = -1;
    tk2dSpriteCollectionData collection;

    // A placeholder of its own unless one is set.
    public tk2dSpriteCollectionData Collection
    {
        get { return collection ?? (collection = new tk2dSpriteCollectionData { name = gameObject.name }); }
        set { collection = value; }
    }

    public int SortingOrder { get { return renderer.sortingOrder; } set { renderer.sortingOrder = value; } }
    public string CurrentSprite { get { return Collection.name + "/" + Collection.SpriteName(spriteId); } }
    public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
    public int GetSpriteIdByName(string name) { return Collection.GetSpriteIdByName(name); }
}
