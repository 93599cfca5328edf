/*
 * Colors a train's exterior material from numbered color slots saved in PlayerPrefs under keys
 * made from trainName. On first enable the slots set in the inspector are written out once. After
 * that LoadSlots rebuilds five slots from storage, and ChangeColor applies the slot chosen in
 * Stats. A slot holds a mask index into masksFiles, which sets which texture and mask are loaded
 * from Resources and how.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class TrainColor : MonoBehaviour {
    ///==[][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][]==///
    [SerializeField]
    private Material ExteriorMaterial;
    [Header("Адреса масок в файловой системе")]
    public MaskLineTemp[] masksFiles;
    [Header("Количество масок у поезда")]
    public int NumberMasks;

    ///==[][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][][]==///
    [System.Serializable]
    public class TrainMaterial {
        public int maskNum;
        public Color baseColor;
        public Color lineColor;
    }
    [System.Serializable]
    public class MaskLineTemp {
        public string texture;
        public string mask;
        public bool colored = true;
        public bool isFlags;
        public Sprite notColoredSlotImage;
    }



    public TrainMaterial defaultMaterial;

    public List<TrainMaterial> savedSlots = new List<TrainMaterial>();

    /// <summary>
    /// Kept per trainName, so each train writes its inspector defaults only once.
    /// </summary>
    private bool defultSaved {
        get { return PlayerPrefsHelper.GetBool(trainName + "ColorDefaultSaved"); }
        set { PlayerPrefsHelper.SetBool(trainName + "ColorDefaultSaved", value); }
    }

    public string trainName = "test";

    void OnEnable() {

        // This must run before LoadSlots, since LoadSlots replaces savedSlots with the stored
        // values.
        if (!defultSaved) {
            for (int i = 0; i < savedSlots.Count; i++) {
                Save(i);
            }
            defultSaved = true;
        }

        LoadSlots(5);
        // The index from Stats must be below 5, the number of slots just loaded.
        ChangeColor(savedSlots[Stats.GetColorTrain(trainName)]);
        EventAgregator.Invoke("ColoredActive");
    }

    void OnDisable() {
        EventAgregator.Invoke("NoneColored");
    }

    public void ChangeColorTemp(TrainMaterial material) {

    }

    public void ChangeColor(TrainMaterial material) {

        // _C1 takes the base color and _C2 the line color.
        ExteriorMaterial.SetColor("_C1", material.baseColor);
        ExteriorMaterial.SetColor("_C2", material.lineColor);

        string textureUrl = "SkinsTrains/" + trainName + "/Texture/" + masksFiles[material.maskNum].texture;
        string maskUrl = "SkinsTrains/" + trainName + "/Mask/" + masksFiles[material.maskNum].mask;

        // A colored entry that is not a flag loads both a texture and a mask from the train's own
        // folders.
        if (masksFiles[material.maskNum].colored && !masksFiles[material.maskNum].isFlags)
        {
            ExteriorMaterial.SetTexture("_MainTex", Resources.Load<Texture>(textureUrl));
            ExteriorMaterial.SetTexture("_Mask", Resources.Load<Texture>(maskUrl));
        }
        // Flags win over colored: the texture comes from the shared flag folder and the mask is
        // cleared.
        if (masksFiles[material.maskNum].isFlags)
        {
            textureUrl = "SkinsTrains/Flags717/" + masksFiles[material.maskNum].texture;
            ExteriorMaterial.SetTexture("_MainTex", Resources.Load<Texture>(textureUrl));
            ExteriorMaterial.SetTexture("_Mask", null);
        }
        if (!masksFiles[material.maskNum].isFlags && !masksFiles[material.maskNum].colored)
        {
            ExteriorMaterial.SetTexture("_MainTex", Resources.Load<Texture>(textureUrl));
            ExteriorMaterial.SetTexture("_Mask", null);
        }
    }

    public void LoadSlots(int slotsCount) {
        savedSlots.Clear();
        for (int i = 0; i < slotsCount; i++) {
            // A slot that was never saved falls back to the JSON of defaultMaterial.
            string savedString = PlayerPrefsHelper.GetString(trainName + "_" + "ColorSlot_" + i, JsonUtility.ToJson(defaultMaterial));
            savedSlots.Add(new TrainMaterial());

            // From slot 4 on, a mask index below 4 is raised to 4 when more than four masks exist,
            // so those slots always use the later masks.
            if(i >= 4)
            {
                TrainMaterial temp = JsonUtility.FromJson<TrainMaterial>(savedString);
                if(temp.maskNum < 4 && masksFiles.Length > 4)
                {
                    temp.maskNum = 4;
                    savedString = JsonUtility.ToJson(temp);
                }
            }

            JsonUtility.FromJsonOverwrite(savedString, savedSlots[i]);
        }
    }


    /// <summary>
    /// Keys look like "test_ColorSlot_2" for trainName "test" and slot 2.
    /// </summary>
    public void Save(int slot) {
        string savedString = JsonUtility.ToJson(savedSlots[slot]);
        PlayerPrefsHelper.SetString(trainName + "_" + "ColorSlot_" + slot, savedString);
    }

    public void SaveAll() {
        for (int i = 0; i < savedSlots.Count; i++) {
            string savedString = JsonUtility.ToJson(savedSlots[i]);
            PlayerPrefsHelper.SetString(trainName + "_" + "ColorSlot_" + i, savedString);
        }
    }

    public void SetNewMasks() {
        // Replaces all entries with NumberMasks new ones named by index, so for 3 the texture and
        // mask names become "0", "1" and "2".
        masksFiles = new TrainColor.MaskLineTemp[NumberMasks];
        for (int i = 0; i < masksFiles.Length; i++) {
            masksFiles[i] = new MaskLineTemp();
            masksFiles[i].texture = string.Empty + i;
            masksFiles[i].mask = string.Empty + i;
        }
    }
}
