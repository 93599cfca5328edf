/*
 * Each IK pass pins the right hand to one transform's position and another's rotation, both
 * weighted by CurrentSmooth; when isIKActive is off, both weights are zeroed.
 */
using UnityEngine;

public class IKTutorialMachinist : MonoBehaviour {

	public Transform rightHandPos;
	public Transform rightHandRotation;
	public float CurrentSmooth;
	public bool isIKActive = false;
	public float smoothBooster;
	private Animator animator;

	// Use this for initialization
	void Start () {
		
		// If no Animator is attached, OnAnimatorIK does nothing.
		animator = GetComponent<Animator>();		
	}
	
	
	void OnAnimatorIK(){
		
		if(animator){
			
			if(isIKActive){
				
				// Set the IK positions
				animator.SetIKPosition(AvatarIKGoal.RightHand, rightHandPos.position);  
				// CurrentSmooth blends animation with target; for example, 0.5 puts the hand
				// halfway.
				animator.SetIKPositionWeight(AvatarIKGoal.RightHand, CurrentSmooth);  
								
				// Set the IK rotations
				animator.SetIKRotation(AvatarIKGoal.RightHand, rightHandRotation.rotation);  
				animator.SetIKRotationWeight(AvatarIKGoal.RightHand, CurrentSmooth);  
				
				
			}
			else
			{          
				// Zeroing both weights returns the hand to its animation.
				animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 0f); 
				animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 0f); 
				
			}
		}
	}
	
}
