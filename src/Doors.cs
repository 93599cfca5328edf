using UnityEngine;

//одна дверь вагона: две створки разъезжаются вдоль вагона
public class Doors : MonoBehaviour
{
	public Transform leftPart;
	public Transform rightPart;
	[Header("На сколько разъезжаются створки и с какой скоростью:")]
	public Vector3 openOffset = new Vector3(0f, 0f, 0.6f);
	public float speed = 0.8f;

	public bool isOpen;

	Vector3 leftClosed;
	Vector3 rightClosed;

	void Awake()
	{
		leftClosed = leftPart.localPosition;
		rightClosed = rightPart.localPosition;
	}

	public void Open()
	{
		isOpen = true;
	}

	public void Close()
	{
		isOpen = false;
	}

	void Update()
	{
		Vector3 offset = isOpen ? openOffset : Vector3.zero;
		leftPart.localPosition = Vector3.MoveTowards(leftPart.localPosition, leftClosed - offset, speed * Time.deltaTime);
		rightPart.localPosition = Vector3.MoveTowards(rightPart.localPosition, rightClosed + offset, speed * Time.deltaTime);
	}
}
