/*
 * Both Start and FaceBookOpen have empty bodies, so the component has no effect.
 */
using UnityEngine;

public class SocialClubs : MonoBehaviour
{

    void Start()
    {
     

    }

    public void FaceBookOpen()
    {

    }


}
