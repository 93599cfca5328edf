using UnityEngine;
using UnityEngine.UI;

public class uiMenuTrain : MonoBehaviour {
    public Image FocusItem;
    public int Index;


    void OnEnable()
    {
        TrainUISpawner.Instance.eventSelect.AddListener(OnClickResult);
        if(TrainUISpawner.Instance!=null)
        {
            OnClickResult(TrainUISpawner.Instance.CurTrain);
        }
      
    }

    void OnDisable()
    {
        TrainUISpawner.Instance.eventSelect.RemoveListener(OnClickResult);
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
