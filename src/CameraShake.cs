/*
 * Jitters the camera around its enable-time local position while the shared static shake timer is
 * positive, decaying the timer each frame and snapping back when it runs out.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public static float shake =0;
	public Transform camTransform;
	private Vector3 originalPos;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
		void Awake()
		{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
		
		shake=0.0f;
	}
	void OnEnable()
	{
		originalPos = camTransform.localPosition;
		
	}

	void Update()
	{
		if (shake > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			
			// With decreaseFactor 1, shake set to 0.5 lasts half a second.
			shake -= Time.deltaTime * decreaseFactor;
			if (shake <= 0)
				camTransform.localPosition = originalPos;
		}
		else
		{
			shake = 0.0f;
		}
	}
}
