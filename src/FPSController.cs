using UnityEngine;

//игрок-пассажир от первого лица: ходьба и обзор перетаскиванием
public class FPSController : MonoBehaviour
{
	public float speed = 2f;
	public float sensitivity = 0.2f;
	public Transform head;

	//поворот по горизонтали относительно родителя (поезда, если игрок в нём)
	public float stunX;
	//поезд, в котором едет игрок
	public Train currentTrain;
	public Rigidbody parentRigidbody;

	float stunY;
	Vector3 lastMousePosition;
	Rigidbody rb;

	void Awake()
	{
		rb = GetComponent<Rigidbody>();
		stunX = transform.localEulerAngles.y;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
			lastMousePosition = Input.mousePosition;
		if (Input.GetMouseButton(0))
		{
			Vector3 d = Input.mousePosition - lastMousePosition;
			lastMousePosition = Input.mousePosition;
			stunX += d.x * sensitivity;
			stunY = Mathf.Clamp(stunY - d.y * sensitivity, -80f, 80f);
		}
		transform.localRotation = Quaternion.Euler(0f, stunX, 0f);
		if (head)
			head.localRotation = Quaternion.Euler(stunY, 0f, 0f);

		//в поезде тело движется вместе с ним
		if (parentRigidbody)
			rb.velocity = parentRigidbody.velocity;
		Vector3 move = transform.forward * Input.GetAxis("Vertical") + transform.right * Input.GetAxis("Horizontal");
		rb.MovePosition(rb.position + move * speed * Time.deltaTime);
	}
}
