/*
 * A trigger zone that ends the passenger level when the player's character enters it. StateDeath,
 * set per zone, picks the outcome. It can kill the player with a physical fall, end the game
 * without physics, or only raise the timer and panic events. Most outcomes also play a sound and
 * report the failure to analytics with the whole seconds since the level loaded, so 12.9 s is sent
 * as 12. Checked keeps a zone from firing again once it has been used up.
 */
using UnityEngine;

public class ItemKill : MonoBehaviour
{
    public enum TypeDeath
    {
        TrainKill, //Задели поезд, игрок умирает
        AmperageKill, //Задели напругу, игрок умирает
        AwayStation, //Ушли со станции, Game Over
        TimerDeath, //Таймер вышел, Game Over 
        AwayDepo //обычный вариант в пасажирском уровне
    };

    public TypeDeath StateDeath;

    /// <summary>
    /// Once true, every later entry into this zone is ignored.
    /// </summary>
    private bool Checked;

    void OnTriggerEnter(Collider col)
    {
        // Checked is set before the isDead test, so a zone entered on foot is used up even if the
        // player is already dead.
        if (col.gameObject.CompareTag("CharacterMode") && !Checked)
        {
            //проезд в поезде через зону её не расходует (AwayDepo срабатывает и в поезде)
            Checked = StateDeath == TypeDeath.AwayDepo || col.gameObject.GetComponent<FPSController>().currentTrain == null;
            // The CharacterMode object must carry PlayerPassanger, since it is read on every
            // entry.
            if (!col.gameObject.GetComponent<PlayerPassanger>().isDead)
            {
                switch (StateDeath)
                {
                    case TypeDeath.TrainKill:
                        if (col.gameObject.GetComponent<FPSController>().currentTrain == null)
                        {
                            // true lets the body fall under physics; AwayStation passes false and
                            // only stops the controls.
                            col.gameObject.GetComponent<PlayerPassanger>().DeadPlayer(true);
                            EventAgregator.Invoke("DeathTrainKill");
                            SoundPlayer.Instance.Play("impact_body");
                            AnalyticsGame.SessionPassangerLevelFail((int)Time.timeSinceLevelLoad, "TrainKill");
                        }
                        break;
                    case TypeDeath.AmperageKill:
                        if (col.gameObject.GetComponent<FPSController>().currentTrain == null)
                        {
                            col.gameObject.GetComponent<PlayerPassanger>().DeadPlayer(true);
                            EventAgregator.Invoke("DeathAmperage");
                            SoundPlayer.Instance.Play("impact_electro");
                            AnalyticsGame.SessionPassangerLevelFail((int)Time.timeSinceLevelLoad, "Amperage");
                        }
                        break;
                    case TypeDeath.AwayStation:
                        if (col.gameObject.GetComponent<FPSController>().currentTrain == null)
                        {
                            col.gameObject.GetComponent<PlayerPassanger>().DeadPlayer(false);
                            EventAgregator.Invoke("AwayGameOver");
                            AnalyticsGame.SessionPassangerLevelFail((int)Time.timeSinceLevelLoad, "AwayStation");
                        }
                        break;
                    // Unlike the other cases, it neither kills the player here nor reports
                    // analytics.
                    case TypeDeath.TimerDeath:
                        if (col.gameObject.GetComponent<FPSController>().currentTrain == null)
                        {
                            EventAgregator.Invoke("TimerDeath"); //Игрок должен увидеть как все умираю
                            EventAgregator.Invoke("PassangersPanic"); //Толпы убегают в панике
                        }
                        break;
                    // The only case with no currentTrain check, so it fires even while riding a
                    // train.
                    case TypeDeath.AwayDepo:
                        col.gameObject.GetComponent<PlayerPassanger>().DeadPlayer(false);
                        EventAgregator.Invoke("AwayGameOver");
                        AnalyticsGame.SessionPassangerLevelFail((int)Time.timeSinceLevelLoad, "AwayDepo");
                        break;
                    // Reached only if StateDeath holds a value outside the five named members, and
                    // reported as "Error".
                    default:
                        col.gameObject.GetComponent<PlayerPassanger>().DeadPlayer(true);
                        EventAgregator.Invoke("AwayGameOver");
                        AnalyticsGame.SessionPassangerLevelFail((int)Time.timeSinceLevelLoad, "Error");
                        break;
                }
            }
        }
    }
}
