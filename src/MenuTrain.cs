/*
 * Shows the Lenses object exactly while this menu model is enabled; TrainModelSpawner sets Index.
 */
using UnityEngine;

public class MenuTrain : MonoBehaviour
{
    public int Index;
    public GameObject Lenses;

    void OnEnable()
    {
        Lenses.SetActive(true);
    }

    void OnDisable()
    {
        Lenses.SetActive(false);
    }
}
