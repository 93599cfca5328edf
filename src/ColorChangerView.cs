using System;
using UnityEngine;
using UnityEngine.UI;

// Окно покраски поезда: палитра, кнопки основного цвета и цвета линии, слоты, маски, сохранение.
public class ColorChangerView : MonoBehaviour
{
    public GameObject paintPanel;
    public ShareController shareController;
    public ColorPicker colorPicker;

    public Button buttonMainColor;
    public Button buttonLineColor;
    public Button saveButton;
    public Button openColorButton;
    public Button buyFlagsPack;
    public Button paintFlag;
    public GameObject lockedColored;
    public GameObject flagsMasks;

    [Header("Слоты: кнопка, основной цвет, линия, картинка нераскрашиваемого скина, рамка выбора")]
    public Button[] slotButtons;
    public Image[] slotBaseImages;
    public Image[] slotLineImages;
    public Image[] slotSkinImages;
    public GameObject[] slotFrames;

    [Header("Кнопки масок по номеру маски")]
    public Button[] maskButtons;

    public ParticleSystem colorEffect;

    //Показать палитру, затем onActivated
    public void Activate(Action onActivated)
    {
        MenuController.Instance.TrainPanel.SetActive(false);
        paintPanel.SetActive(true);
        onActivated();
    }

    public void Deactivate()
    {
        paintPanel.SetActive(false);
    }

    public void ActivateSaveButton(bool active)
    {
        saveButton.gameObject.SetActive(active);
    }

    public void UpdateSlotsImages(TrainColor trainColor)
    {
        for (int i = 0; i < slotButtons.Length; i++)
        {
            bool exists = i < trainColor.savedSlots.Count;
            slotButtons[i].gameObject.SetActive(exists);
            if (!exists)
            {
                continue;
            }
            TrainColor.TrainMaterial slot = trainColor.savedSlots[i];
            TrainColor.MaskLineTemp mask = trainColor.masksFiles[slot.maskNum];
            bool colored = mask.colored && !mask.isFlags;
            slotBaseImages[i].color = slot.baseColor;
            slotLineImages[i].color = slot.lineColor;
            slotLineImages[i].enabled = colored;
            slotSkinImages[i].enabled = !colored;
            slotSkinImages[i].sprite = mask.notColoredSlotImage;
        }
    }

    //Рамка выбранного слота
    public void ClickChange(int slotNum)
    {
        for (int i = 0; i < slotFrames.Length; i++)
        {
            slotFrames[i].SetActive(i == slotNum);
        }
    }

    public void SetEffect(Color baseColor, Color lineColor)
    {
        ParticleSystem.MainModule settings = colorEffect.main;
        settings.startColor = new ParticleSystem.MinMaxGradient(baseColor, lineColor);
        colorEffect.gameObject.SetActive(true);
        colorEffect.Play();
        SoundPlayer.Instance.Play("colorSelect", 1.5f);
    }

    public void AddListenerForMainColorClick(Action action)
    {
        SetListener(buttonMainColor, action);
    }

    public void AddListenerForLineColorClick(Action action)
    {
        SetListener(buttonLineColor, action);
    }

    public void AddListenerForSaveClick(Action action)
    {
        SetListener(saveButton, action);
    }

    public void AddListenerForOpenSlots(Action<int> action, TrainColor trainColor)
    {
        for (int i = 0; i < slotButtons.Length && i < trainColor.savedSlots.Count; i++)
        {
            int slot = i;
            SetListener(slotButtons[i], delegate { action(slot); });
        }
    }

    public void AddListenerForChangeMask(Action<int> action, TrainColor trainColor)
    {
        for (int i = 0; i < maskButtons.Length; i++)
        {
            int mask = i;
            maskButtons[i].gameObject.SetActive(i < trainColor.masksFiles.Length);
            SetListener(maskButtons[i], delegate { action(mask); });
        }
    }

    //Слушатели ставятся заново при каждой смене поезда
    void SetListener(Button button, Action action)
    {
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(delegate { action(); });
    }
}
