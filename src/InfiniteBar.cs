/*
 * Animates an Image fill back and forth without end, as an indeterminate progress bar. Progress
 * climbs to 1 while the fill grows from one end. Then the fill origin flips and progress falls to
 * 0, so the fill shrinks toward the opposite end.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class InfiniteBar : MonoBehaviour
{
    public float speed;
    private bool toRight;
   
    Image foreGround;
    public AnimationCurve Anim;
 
    float progress;
 
    void OnEnable()
    {
        toRight = true;
       
        if (gameObject.GetComponent<Image>())
        {
            foreGround = gameObject.GetComponent<Image>();
            foreGround.fillAmount = 0;
            foreGround.fillOrigin = 0;
        }
        else
        {
            // With no Image to fill, the component removes itself instead of driving a missing
            // foreGround.
            Destroy(this);
        }
    }
 
    void Update()
    {
        if (toRight)
        {
            if (progress < 1)
            {
                // At a speed of 0.5, one sweep takes two seconds, and Anim shapes the fill amount
                // along the way.
                foreGround.fillAmount = Anim.Evaluate(progress += Time.deltaTime * speed);
            }
            else
            {
                foreGround.fillOrigin = 1;
                toRight = false;
            }
        }
        else
        {
            if (progress > 0)
            {
                foreGround.fillAmount = Anim.Evaluate(progress -= Time.deltaTime * speed);
            }
            else
            {
                foreGround.fillOrigin = 0;
                foreGround.fillAmount = 0;
 
                toRight = true;
            }
        }
    }
 
}
