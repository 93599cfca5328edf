/*
 * Moves a bot train one physics step at a time: each step turns it to face target, taken from
 * follower when one is set, and pushes it forward at a fixed Speed.
 */
using UnityEngine;

public class BotTrain : MonoBehaviour
{
    /// <summary>
    /// 
    /// 
    /// 
    /// ПРИ ИЗМЕНЕНИИ ЭТОГО СКРИПТА НЕ ЗАБЫТЬ ВНЕСТИ ИЗМЕНЕНИЯ В BotTrainTutor
    /// 
    /// 
    /// </summary> 

    [Header("Скорость бота:")]
    public float Speed;
    [Header("Скорость поворота к цели:")]
    public float AngularSpeed;
    [Header("Скорость разгона:")]
    public float Acceleration;
    public float MaxSpeed;

    public Doors[] LeftDoors;
    public Doors[] RightDoors;

    Rigidbody rb;
    [Header("Параметр отключающийся при принудительной телепортации поезда")]
    public bool LerpRotation;
    public RouteFollower follower;
    public Transform target;

    private Vector3 direction;
    private Vector3 pos;
    private Quaternion toRot;
    private Quaternion rot;

    void Start()
    {
        rb = GetComponent<Rigidbody>();

        if (follower)
        {
            // Without a follower, target has to be assigned by hand, since FixedUpdate reads it
            // every step.
            target = follower.target;
        }
    }

    void FixedUpdate()
    {
        // машинист всегда смотрит на следующий вагон
        direction = target.position - transform.position;
        toRot = Quaternion.LookRotation(direction);

        if (LerpRotation)
        {
            // Eases toward the target direction: with AngularSpeed 5 and a 0.02 s step it closes
            // 10% of the remaining angle per step; with LerpRotation off it snaps at once.
            rot = Quaternion.Lerp(transform.rotation, toRot, Time.deltaTime * AngularSpeed);
        }
        else
        {
            rot = toRot;
        }
        
        transform.rotation = rot;

        pos = transform.position + transform.forward * Speed * Time.deltaTime;
        rb.MovePosition(pos);
    }

}
