using UnityEngine;

/// <summary>
/// The drop highlight of the monster lab slots: its children are the highlight frames,
/// shown while a drag lasts.
/// </summary>
public class DragBagItemPool : MonoBehaviour
{
    public static DragBagItemPool Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the drop highlight.
    /// </summary>
    public void LightUp()
    {
        SetHighlight(true);
    }

    /// <summary>
    /// Hides the drop highlight.
    /// </summary>
    public void LightOff()
    {
        SetHighlight(false);
    }

    void SetHighlight(bool on)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(on);
        }
    }
}
