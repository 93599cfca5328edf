using UnityEngine;

public class PlayButton : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space))
        {
            GetComponentInParent<MainMenu>().PlayButton();
        }
    }
}
