/*
 * Easing curves that map elapsed time within a duration to a value from start to end. In each of
 * them, time 0 returns start and time equal to duration returns end.
 */
using UnityEngine;

namespace Car3D
{
public class EaseMath {

	//三次上缓
	public static float EaseInCubic(float time, float duration, float start, float end) {
		float diff = end - start;
		time/=duration;
		return diff*time*time*time+start;
	}

	//三次下缓
	public static float EaseOutCubic(float time, float duration, float start, float end) {
		float diff, result;
		diff = end - start;
		// Shifting to t/duration - 1 runs t from -1 to 0. Halfway, t = -0.5 gives 0.875 of diff.
		time = time / duration - 1;
		result = diff * (time * time * time + 1) + start;
		
		return result;
	}
	
	public static float EaseInSine(float time, float duration, float start, float end){
		return -(end - start) * Mathf.Cos (time / duration * Mathf.PI/2) + end;
	}

	public static float EaseOutSine(float time, float duration, float start, float end){
		return (end - start) * Mathf.Sin(time/duration * Mathf.PI/2) + start;
	}
}
}
