// Stand-in for bl_MiniMapItem, a minimap asset: its object's marker is on the map while the item
// is enabled and active, until DestroyItem takes it off.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    bool removed;
    public bool onMap { get { return enabled && gameObject.activeSelf && !removed; } }

    public void DestroyItem(bool immediate)
    {
        if (!removed)
        {
            Debug.Log(gameObject.name + " marker off the map");
        }
        removed = true;
    }
}
