/*
 * On each collision with an object named Target, sends the demo the seconds elapsed since Start
 * and a first-hit flag.
 */
using UnityEngine;

public class UniWebViewCube : MonoBehaviour
{
	public UniWebDemo webViewDemo;

	private float startTime;

	private bool isFirstHit = true;

	private void Start()
	{
		this.startTime = Time.time;
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "Target")
		{
			this.webViewDemo.ShowAlertInWebview(Time.time - this.startTime, this.isFirstHit);
			// Only the first Target hit reports true; later hits report false.
			this.isFirstHit = false;
		}
	}
}
