/*
 * Turns the slider value into a smoothed train speed each physics step and raises "TrainStoped" or
 * "TrainStarted" when the speed crosses 0.01. Instance is the controller enabled last.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedController : MonoBehaviour
{
    public static SpeedController Instance;
    [Header("Слайдер скорости:")]
    public Slider SliderSpeed;
    [Header("Max Speed, назначается префабам игрока:")]
    public float MaxSpeed;
    [Header("Направление движения:")]
    public bool ForwardDirection;

    public float angularSpeed;
    public float acceleration;

    float maxSpeed;
    bool isStoped;
    public float lastSpeed;

    private float _speed;
    public float speed
    {
        get
        {
            return _speed;
        }
        set
        {
           _speed = value;
            // Events fire only when the state changes, tracked by isStoped, so repeated sets on
            // the same side of 0.01 raise nothing new.
            if(!isStoped)
            {
                if (speed < 0.01f)
                {
                    EventAgregator.Invoke("TrainStoped");
                    isStoped = true;
                }
            }
            else
            {
                if(speed > 0.01f)
                {
                    EventAgregator.Invoke("TrainStarted");
                    isStoped = false;
                }
            }
            
        }
    }


    void OnEnable()
    {
        Instance = this;
        acceleration = 0.05f;
        angularSpeed = 0.5f;
        lastSpeed = speed;
    }
    void Awake()
    {

    }

    public void ChangeDirection()
    {
        EventAgregator.Invoke("ChangeDirection", ForwardDirection);
        CDebug.Log("Change move to = "+ ForwardDirection);
    }

    void FixedUpdate()
    {
        lastSpeed = speed;
        if (SliderSpeed.value < 0.1f && speed < 0.2f)
        {
            speed = 0;
        }
        if (SliderSpeed.value < 0.15f)
        {
            acceleration = 0.25f;
        }
        else
        {
            acceleration = 0.05f;
        }
        // Eases toward MaxSpeed times the slider value; inside FixedUpdate Time.deltaTime is the
        // fixed step.
        speed = Mathf.Lerp(speed, MaxSpeed * SliderSpeed.value, Time.deltaTime * acceleration);

        // Any drop is doubled, so slowing is twice the lerp's pace: at speed 5, slider 0,
        // acceleration 0.25 and a 0.02 s step, lerp gives 4.975 and this gives 4.95.
        if(lastSpeed > speed)
        {
            speed = speed - (lastSpeed-speed);
        }


    }
}
