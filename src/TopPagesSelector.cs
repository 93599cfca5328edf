/*
 * Highlights one page title among Pages in CurColor and resets the rest to white. While enabled,
 * it reacts to "TopHeaderHandler" events that carry the page index.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopPagesSelector : MonoBehaviour
{

    [SerializeField]
    private Color32 CurColor;
    [SerializeField]
    public Text[] Pages;

    void OnEnable()
    {
        EventAgregator.AddListener("TopHeaderHandler", OnOpenPage);
    }

    void OnDisable()
    {
        EventAgregator.RemoveListener("TopHeaderHandler", OnOpenPage);
    }

    /// <summary>
    /// The event parameter must be a boxed int, or the cast throws.
    /// </summary>
    void OnOpenPage(object param)
    {
        OpenPage((int)param);
    }
    /// <summary>
    /// Example: input 2 with four pages colours index 2 and whitens 0, 1 and 3. An index out of
    /// range leaves every page white. Unassigned entries are logged and skipped.
    /// </summary>
    public void OpenPage(int input)
    {
        for (int i = 0; i < Pages.Length; i++)
        {
            if (i == input)
            {
                if (Pages[i])
                {
                    Pages[i].color = CurColor;
                }
                else
                {
                    Debug.LogError("Не назначенный элемент в массиве");
                }
            }
            else
            {
                if (Pages[i])
                {
                    Pages[i].color = Color.white;
                }
                else
                {
                    Debug.LogError("Не назначенный элемент в массиве");
                }
            }
        }
    }
}
