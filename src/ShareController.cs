using UnityEngine;
using TalroDor.SharingSystem;

// Кнопка "поделиться" покрашенным поездом: скрыта, пока покраска не сохранена.
public class ShareController : MonoBehaviour
{
    public GameObject ShareButton;

    public void Hide()
    {
        ShareButton.SetActive(false);
    }

    public void Show()
    {
        ShareButton.SetActive(true);
    }

    public void Share()
    {
        VSSHARE.OnScreenshotTaken -= OnScreenshotTaken;
        VSSHARE.OnScreenshotTaken += OnScreenshotTaken;
        VSSHARE.DOTakeScreenShot();
    }

    void OnScreenshotTaken(Texture2D screen)
    {
        VSSHARE.OnScreenshotTaken -= OnScreenshotTaken;
        VSSHARE.DOOpenScreenshotButton();
    }
}
