/*
 * Drives the loading screen from LoaderBundle's static events while it is enabled. A connection
 * check chooses between the ordinary loading view and the download view, and progress fills the
 * download bar. An error hides both views, shows the error window and returns to the menu scene
 * six seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class InterfaceBundle : MonoBehaviour 
{
    [Header("Отображение обычной загрузки Bundle:")]
    [SerializeField]
    private GameObject UsualLoad;
    [Header("Отображение скачивания с сервера:")]
    [SerializeField]
    private GameObject  DownloadObject;
    [Header("Компоненты для ошибок соединения:")]
    [SerializeField]
    private GameObject ErrorWindow;
    [SerializeField]
    private Text ErrorCode;

    [SerializeField]
    private Image BarDownload;

    private void OnEnable()
    {
        LoaderBundle.DownloadProgress += ProgressDownload;
        LoaderBundle.ShowError += OnShowError;
        LoaderBundle.CheckConnection += ShowConnectionStatus;
    }

    private void OnDisable()
    {
        LoaderBundle.DownloadProgress -= ProgressDownload;
        LoaderBundle.ShowError -= OnShowError;
        LoaderBundle.CheckConnection -= ShowConnectionStatus;
    }

    private void ProgressDownload(float progress)
    {
        // Image.fillAmount runs from 0 to 1, so a progress of 0.5 shows half the bar when the
        // image uses a filled type.
        BarDownload.fillAmount = progress;
    }

    private void OnShowError(string textError)
    {
        UsualLoad.SetActive(false);
        DownloadObject.SetActive(false);
        ErrorWindow.SetActive(true);
        // The text is appended, so any label already set in the scene stays in front of the error.
        ErrorCode.text += textError;
        Invoke("LoadMenu", 6f);
    }

    private void LoadMenu()
    {
        CustomLevelLoader.LoadLevel("menu");
    }

    private void ShowConnectionStatus()
    {
        // Exactly one view is shown: the download view when connected, the ordinary loading view
        // otherwise.
        UsualLoad.SetActive(!GarraRo.AMNetwork.IsConnected());
        DownloadObject.SetActive(GarraRo.AMNetwork.IsConnected());
    }
}
