using UnityEngine;

/// <summary>
/// Plays the characters' clips, and sets how fast every animation under this object runs.
/// </summary>
public class AnimationSpeedController : MonoBehaviour {
	
	// 0 freezes the characters; the animation button resumes them at 0.5
	private float animationSpeed = 0.5f;
	
	public void playAnimation(GameObject character, string clipName){
		character.animation[clipName].speed = animationSpeed;
		character.animation.Play(clipName);
	}
	
	public void setAnimationSpeed(float speed){
		animationSpeed = speed;
		
		foreach(Animation anim in GetComponentsInChildren<Animation>(true)){
			foreach(AnimationState state in anim){
				state.speed = animationSpeed;
			}
		}
	}
}
