/*
 * Hides its own object on enable unless SalesManager exists and its showSales flag is set.
 */
using UnityEngine;


public class SaleItem : MonoBehaviour
{
    void OnEnable()
    {
        if (SalesManager.Instance != null)
        {
            gameObject.SetActive(SalesManager.Instance.showSales);
            Debug.Log("SetActive=" + gameObject.activeSelf);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
