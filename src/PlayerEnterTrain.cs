/*
 * Attaches the player to a train car while the character is inside this trigger. On entry it
 * parents the character under this object, links the FPSController and mainTrain to each other,
 * and removes the player from the station. It also turns on the informator's auto play and
 * disables head bob. On exit it undoes each step. delta is the angle between the character's local
 * and world rotation. It is added to stunX on entry and taken off on exit, with signs chosen so
 * the two changes cancel. Entries also drive an interstitial ad counter.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class PlayerEnterTrain : MonoBehaviour
{
    private Train train;

    void Start ()
    {
        train = GetComponentInParent<Train>();
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("CharacterMode") && PlayerPassanger.Instance != null && !PlayerPassanger.Instance.isDead)
        {
            int adsCome;

            // The counter rises 0 to 3 over three entries; the fourth entry sees 3, shows the ad,
            // resets it to 0 and pauses, so an ad comes on every fourth entry.
            if (PlayerPrefsHelper.GetInt("PlayerPassangerAds", 0) >= 3 )
            {
                AMEvents.Ad.Interstitial.Show();
                PlayerPrefsHelper.SetInt("PlayerPassangerAds", 0);
                NGameMenu.Instance.OnPauseButton_Click();
            }
            else
            {
                adsCome = PlayerPrefsHelper.GetInt("PlayerPassangerAds", 0);
                PlayerPrefsHelper.SetInt("PlayerPassangerAds", ++adsCome);
            }
           
            col.gameObject.transform.SetParent(gameObject.transform);

            // Measured after reparenting, so localRotation is relative to the train.
            float delta = Quaternion.Angle(col.transform.localRotation, col.transform.rotation);

            FPSController controll = col.gameObject.GetComponent<FPSController>();             
            // The sign follows which half of the yaw range the car faces; OnTriggerExit uses the
            // opposite sign for the same test.
            if (transform.rotation.eulerAngles.y > 180)
            {
                controll.stunX += delta;
            }
            else
            {
                controll.stunX -= delta;
            }

            controll.currentTrain = train;

            train.mainTrain.PlayerPassanger = controll;

            train.mainTrain.currentStation.playerPassanger = null;

            if (train.mainTrain.InformatorTrain != null)
            {
                train.mainTrain.InformatorTrain.AutoPlay = true;

                // Reaching either ToDepo or LastStation shows the same exit popup.
                if (train.mainTrain.InformatorTrain.State == AutoInformator.StatusInfo.ToDepo)
                {
                    EventAgregator.Invoke("PopUpExitTrain");
                }

                if (train.mainTrain.InformatorTrain.State == AutoInformator.StatusInfo.LastStation)
                {
                    EventAgregator.Invoke("PopUpExitTrain");
                }
            }

            controll.parentRigidbody = this.GetComponentInParent<Rigidbody>();
            controll.gameObject.GetComponentInChildren<HeadBob>().enabled = false;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("CharacterMode") && PlayerPassanger.Instance != null && !PlayerPassanger.Instance.isDead)
        {
            // Taken before unparenting, since with no parent the local and world rotations match
            // and delta would be 0.
            float delta = Quaternion.Angle(col.transform.localRotation, col.transform.rotation);

            col.gameObject.transform.SetParent(null);

            FPSController controll = col.gameObject.GetComponent<FPSController>();
            train.mainTrain.currentStation.playerPassanger = controll;

            if (train.mainTrain.InformatorTrain != null)
            {
                train.mainTrain.InformatorTrain.AutoPlay = false;
            }

            train.mainTrain.PlayerPassanger = null;

            controll.currentTrain = null;
            controll.gameObject.GetComponentInChildren<HeadBob>().enabled = true;
            EventAgregator.Invoke("PopUpExitTrainClose");

            if (transform.rotation.eulerAngles.y > 180)
            {
                controll.stunX -= delta;
            }
            else
            {
                controll.stunX += delta;
            }

            controll.parentRigidbody = null;
        }
    }
}
