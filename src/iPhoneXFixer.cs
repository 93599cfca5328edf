using UnityEngine;
 
[RequireComponent(typeof(RectTransform))]
public class iPhoneXFixer : MonoBehaviour
{
    [SerializeField]
    private RectTransform m_Transform;
}
