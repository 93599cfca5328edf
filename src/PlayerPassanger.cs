/*
 * Holds the current passenger player in the static Instance, which is set in Awake and cleared in
 * OnDisable, along with its dead flag. DeadPlayer marks death only once and stops the controls and
 * head bob. With kill true, it also frees the Rigidbody so the body falls and tumbles.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class PlayerPassanger : MonoBehaviour
{
    public static PlayerPassanger Instance;

    public bool isDead;

    private Rigidbody rb;

    void Awake()
    {
        rb = GetComponent<Rigidbody>();
        Instance = this;
    }

    void OnDisable()
    {
        Instance = null;
    }

	public void DeadPlayer(bool kill)
    {
        if (!isDead)
        {
            isDead = true;
            if (kill)
            {
                rb.freezeRotation = false;
                rb.isKinematic = false;
                rb.useGravity = true;
            }
            gameObject.GetComponent<FPSController>().enabled = false;
            gameObject.GetComponentInChildren<HeadBob>().enabled = false;
        }
    }
}
