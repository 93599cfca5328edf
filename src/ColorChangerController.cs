/*
 * Drives the train repaint palette as a scene singleton. A "SetTrain" event or SetTrainColor
 * selects a TrainColor, and onTrainChanged then runs InitTrainColor, which loads the stored slot
 * into nowMaterial and binds the view's buttons. Color picker callbacks and mask changes edit
 * nowMaterial and repaint the train live. The isChanged setter keeps the save button and share
 * panel in step with unsaved edits. SaveClick charges gold and persists the slot; Deactivate
 * reverts the preview to the stored slot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class ColorChangerController : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so the most recently awakened instance is the one other scripts reach.
    /// </summary>
    public static ColorChangerController Instance;
    [SerializeField] private ColorChangerView view;
    public bool isActive;
    [SerializeField] private TrainColor trainColor;
    
    /// <summary>
    /// Working material for the slot being edited. OpenSlot replaces it with savedSlots[slotNum];
    /// the picker callbacks and ChangeMask modify it and push it to trainColor.
    /// </summary>
    public TrainColor.TrainMaterial nowMaterial;
    /// <summary>
    /// Index into trainColor.savedSlots; SaveClick and SaveFreeClick write the edited material back
    /// into this slot.
    /// </summary>
    public int nowSlot;
    

    private bool _isChanged;
    public bool isChanged
    {
        get { return _isChanged; }
        // Runs on every assignment, even when the value is unchanged. The share controller is
        // hidden while there are unsaved edits and shown again once they are saved or discarded.
        set
        {
            view.ActivateSaveButton(value);
            _isChanged = value;
            if (_isChanged)
            {
                view.shareController.Hide();
            }
            else
            {
                view.shareController.Show();
            }
        }
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps both the event listener and the
        // onTrainChanged handler registered only while the component is enabled.
        EventAgregator.AddListener("SetTrain", SetTrain);
        onTrainChanged += InitTrainColor;
    }
    private void OnDisable()
    {
        EventAgregator.RemoveListener("SetTrain", SetTrain);
        onTrainChanged -= InitTrainColor;
    }

    /// <summary>
    /// Starts as an empty lambda, so SetTrainColor can invoke it without a null check.
    /// </summary>
    public System.Action onTrainChanged = () => { };

    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }

    //Показать палитру
    public void ActivateView()
    {
        // InitTrainColor is passed to the view as a callback.
        this.view.Activate(InitTrainColor);
        isActive = true;
    }

    //Скрыть палитру
    public void Deactivate()
    {
        this.view.Deactivate();
        // Reopening the stored slot throws away any unsaved picker edits that were previewed on
        // the train.
        OpenSlot(Stats.GetColorTrain(trainColor.trainName));
        isActive = false;
        MenuController.Instance.TrainPanel.SetActive(true);
    }

    //Вызывается при инициализации трамвайки
    public void InitTrainColor()
    {
        // OpenSlot must run first because every later step reads the nowMaterial it loads.
        OpenSlot(Stats.GetColorTrain(trainColor.trainName));
        view.UpdateSlotsImages(trainColor);
        view.ClickChange(Stats.GetColorTrain(trainColor.trainName));
        MainColorClick();
        AddListenerOnAllButtons();
        isChanged = false;
    }

    //Вызывается из листнера
    private void SetTrain(object train)
    {
        // The payload must be a GameObject; any other type makes this cast throw.
        GameObject trainColorObject = (GameObject)train;
        TrainColor tColor = trainColorObject.GetComponent<TrainColor>();
        if (tColor) {
            TrainLocker tLocker = trainColorObject.GetComponent<TrainLocker> ();
            // The open button follows TrainLocker when present, otherwise inAppLocker. A train
            // without TrainColor hides the button and leaves the current selection untouched.
            if (tLocker) {
                view.openColorButton.interactable = tLocker.IsOpen ();
            } else {
                inAppLocker tLockerInapp = trainColorObject.GetComponent<inAppLocker> ();
                view.openColorButton.interactable = tLockerInapp.IsOpen ();
            }
            view.openColorButton.gameObject.SetActive (true);
            // Fires onTrainChanged, which re-runs InitTrainColor for the new train.
            this.SetTrainColor (tColor);
        }else
            view.openColorButton.gameObject.SetActive(false);
    }

 

    //Устанавливает новый текущий трэнкалор
    public void SetTrainColor(TrainColor tColor)
    {
        trainColor = tColor;
        onTrainChanged();
    }

    //Возвращает объект палитры
    public TrainColor GetTrainColor()
    {
        return trainColor;
    }

    //Изменяет базовый цвет
    public void BaseColorChanged(Color color)
    {
        // Both color handlers follow the same pattern: update one field, repaint, and flag an
        // unsaved change.
        nowMaterial.baseColor = color;
        trainColor.ChangeColor(nowMaterial);
        isChanged = true;
    }

    //Изменяет цвет линии
    public void LineColorChange(Color color)
    {
        nowMaterial.lineColor = color;
        trainColor.ChangeColor(nowMaterial);
        isChanged = true;
    }

    //Слушатели
    private void AddListenerOnAllButtons()
    {
        view.AddListenerForMainColorClick(MainColorClick);
        view.AddListenerForLineColorClick(LineColorClick);
        view.AddListenerForSaveClick(SaveClick);
        view.AddListenerForOpenSlots(OpenSlot, trainColor);
        view.AddListenerForChangeMask(ChangeMask, trainColor);
    }

    public void ChangeMask(int maskNum)
    {
        nowMaterial.maskNum = maskNum;
        trainColor.ChangeColor(nowMaterial);
        view.SetEffect(nowMaterial.baseColor, nowMaterial.lineColor);
    }

    public void MainColorClick()
    {
        // The callback is cleared before Color is assigned, so loading the slot's color into the
        // picker cannot reach BaseColorChanged and flag a change.
        view.colorPicker.SetOnValueChangeCallback(null);
        view.colorPicker.Color = nowMaterial.baseColor;
        view.colorPicker.SetOnValueChangeCallback(BaseColorChanged);
        // The active tab's label is tinted (1, 184/255, 0) and the other tab's label turns white.
        view.buttonMainColor.GetComponentInChildren<Text>().color = new Color(1, 184f / 255f, 0);
        view.buttonLineColor.GetComponentInChildren<Text>().color = new Color(1, 1, 1);
    }

    public void LineColorClick()
    {
        view.colorPicker.SetOnValueChangeCallback(null);
        view.colorPicker.Color = nowMaterial.lineColor;
        view.colorPicker.SetOnValueChangeCallback(LineColorChange);
        view.buttonLineColor.GetComponentInChildren<Text>().color = new Color(1, 184f / 255f, 0);
        view.buttonMainColor.GetComponentInChildren<Text>().color = new Color(1, 1, 1);
    }

    //Открыть слот
    void OpenSlot(int slotNum)
    {
        // The preview effect is played with the previous slot's colors, because nowMaterial has
        // not been replaced yet.
        if (slotNum != Stats.GetColorTrain(trainColor.trainName))
            view.SetEffect(nowMaterial.baseColor, nowMaterial.lineColor);

        trainColor.LoadSlots (trainColor.savedSlots.Count);
        nowSlot = slotNum;
        // slotNum must be a valid index into savedSlots, or this line throws.
        nowMaterial = GetTrainColor().savedSlots[slotNum];
        GetTrainColor().ChangeColor(nowMaterial);
        MainColorClick();
        // A non-flag mask is always selected and persisted. A flag mask is persisted only if
        // "FlagsPack" is bought or no store manager exists; otherwise the buy button is shown and
        // the stored slot stays as it was.
        if (!trainColor.masksFiles[trainColor.savedSlots[slotNum].maskNum].isFlags) {
          
            view.ClickChange(slotNum);
            Stats.SetColorTrain(trainColor.trainName, nowSlot);
            view.buyFlagsPack.gameObject.SetActive(false);
            view.paintFlag.gameObject.SetActive(false);
        } else {
            if (PELLATORStoreManager.Instance) {
                if (PELLATORStoreManager.Instance.FindItemByID ("FlagsPack").bought) {
                    view.ClickChange(slotNum);
                    Stats.SetColorTrain(trainColor.trainName, nowSlot);
                    view.buyFlagsPack.gameObject.SetActive(false);
                    view.paintFlag.gameObject.SetActive (true);
                } else {
                    view.buyFlagsPack.gameObject.SetActive(true);
                    view.paintFlag.gameObject.SetActive (false);
                }
            } else {
                view.ClickChange (slotNum);
                Stats.SetColorTrain (trainColor.trainName, nowSlot);
                view.buyFlagsPack.gameObject.SetActive (false);
                view.paintFlag.gameObject.SetActive (true);
            }
        }
        isChanged = false;
        // The locked overlay shows for masks that are not colored, and the picker is hidden for
        // flag masks.
        view.lockedColored.SetActive(!(trainColor.masksFiles[trainColor.savedSlots[slotNum].maskNum].colored));
        view.flagsMasks.SetActive (trainColor.masksFiles [trainColor.savedSlots [slotNum].maskNum].isFlags);
        view.colorPicker.gameObject.SetActive(!(trainColor.masksFiles[trainColor.savedSlots[slotNum].maskNum].isFlags));
    }

    public void BuyFlagsPack () {
        PELLATORStoreManager.Instance.BuyItem (PELLATORStoreManager.Instance.FindItemByID ("FlagsPack"), delegate(PELLATORItemBase obj) {
            // On a successful purchase, reopening nowSlot re-runs the flag check so the slot
            // becomes selectable. The failure callback does nothing.
            OpenSlot (nowSlot);
        }, delegate(PELLATORItemBase obj) {
        });
    }

    //Нажатие сохранения
    public void SaveClick()
    {
        // Example: with Gold 20 the save leaves 5; with Gold 10 the shop opens at page 0 and
        // Deactivate reverts the preview.
        int priceForPaint = 15;
        if (Stats.Gold >= priceForPaint)
        {
            view.SetEffect(nowMaterial.baseColor, nowMaterial.lineColor);
            Stats.Gold -= priceForPaint;
            ShopSubway.Instance.AnimationCoins();
            SoundPlayer.Instance.Play("coins", 1f);
            trainColor.Save(nowSlot);
            Stats.SetColorTrain(trainColor.trainName, nowSlot);
            isChanged = false;
            // Reloads the just-saved slot, so the view and nowMaterial match storage.
            InitTrainColor();
            if (AchivementController.Instance)
            {
                AchivementController.Instance.SetAchiv("designer");
            }
        }
        else
        {
            MenuController.Instance.OpenShopPage(0);
            Deactivate();
        }
    }
    public void SaveFreeClick()
    {
        // Same steps as a successful SaveClick, without the gold charge, coin animation or sound.
        view.SetEffect(nowMaterial.baseColor, nowMaterial.lineColor);
        trainColor.Save(nowSlot);
        Stats.SetColorTrain(trainColor.trainName, nowSlot);
        isChanged = false;
        InitTrainColor();
        if (AchivementController.Instance)
        {
            AchivementController.Instance.SetAchiv("designer");
        }
    }

    //Звуки клика цвета
    public void SoundColor()
    {
        SoundPlayer.Instance.Play("colorSelect");
    }

}
