/*
 * Sets which icon frame an item pack shows from an index.
 */
using UnityEngine;
using Opencoding;

public class ItemPack : MonoBehaviour
{
    public ImageArray icon;

    public void setButton(int iconIndex)
    {
        icon.index = iconIndex;
    }
}
