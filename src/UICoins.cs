using UnityEngine;

public class UICoins : MonoBehaviour
{

    public UILabel label;

    // Use this for initialization
    private void Start () {

        if (!label) label = GetComponent<UILabel>();
        if (!label) Destroy(this);
    }
	
	// Update is called once per frame
    private void Update()
    {
        label.text = Stats.Exp.ToString();
    }
}
