/*
 * Labels a pack button, shows its locked or free objects and wires its click to the given callback
 * with the pack index.
 */
using UnityEngine;
using UnityEngine.UI;
using Opencoding;

public class PackButton : MonoBehaviour
{
    public Text title;
    public GameObject[] locked;
    public GameObject[] free;

    public void setButton(int index, bool isFree, System.Action<int> clickAction)
    {
        if (title != null)
        {
            title.text = "PACK " + (index + 1).ToString("00");
        }

        Utils.SetActive(locked, !isFree);
        Utils.SetActive(free, isFree);

        // Old listeners are cleared first, so calling setButton again replaces the handler instead
        // of adding a second call.
        GetComponent<Button>().onClick.RemoveAllListeners();
        GetComponent<Button>().onClick.AddListener(() =>
            {
                clickAction(index);
            });
    }
}
