/*
 * Marks one train entry in a menu, enabling its focus image only while the spawner's selected
 * index equals Index. It syncs with CurTrain on enable and follows later selection events. Click
 * forwards the entry's index to the spawner and plays a click.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiMenuTrain : MonoBehaviour {
    public Image FocusItem;
    public int Index;


    void OnEnable()
    {
        if(TrainUISpawner.Instance!=null)
        {
            TrainUISpawner.Instance.eventSelect.AddListener(OnClickResult);
            OnClickResult(TrainUISpawner.Instance.CurTrain);
        }
      
    }

    void OnDisable()
    {
        if(TrainUISpawner.Instance!=null) TrainUISpawner.Instance.eventSelect.RemoveListener(OnClickResult);
    }

    public void Click()
    {
        TrainUISpawner.Instance.ClickTrain(Index);
        SoundPlayer.Instance.PlayClick();
    }

 

    void OnClickResult(int i)
    {
        if (i == Index)
        {
            FocusItem.enabled = true;
        }
        else
        {
            FocusItem.enabled = false;
        }
    }
}
