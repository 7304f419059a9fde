using UnityEngine;

/// <summary>
/// Upper album carousel of five player cards: a sideways swipe in the top half turns it one slot of
/// 72 degrees. AlbumBTs starts a match only once it has settled on targetRotation.
/// </summary>
public class Up_Rotation : MonoBehaviour 
{
	/// <summary>
	/// The rotation it is turning to, kept in [0, 360) like eulerAngles.
	/// </summary>
	public Vector3 targetRotation;
	public float turnSpeed = 180;
	public float minDist = 10;
	private bool swiped;
	
	void Start () 
	{
		targetRotation = transform.localEulerAngles;
	}
	
	void Update () 
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began)
				swiped = false;
			
			// One slot per swipe, turning against the finger as PlayerRotation does.
			if (touch.phase == TouchPhase.Moved && !swiped && InBand(touch.position.y)
				&& Mathf.Abs(touch.deltaPosition.x) > minDist && Mathf.Abs(touch.deltaPosition.x) > Mathf.Abs(touch.deltaPosition.y))
			{
				swiped = true;
				float slot = touch.deltaPosition.x > 0 ? -72 : 72;
				targetRotation.y = (targetRotation.y + slot + 360) % 360;
			}
		}
		
		// Turns toward the target the short way round, without passing it.
		Vector3 angles = transform.localEulerAngles;
		angles.y = Mathf.MoveTowardsAngle(angles.y, targetRotation.y, turnSpeed * Time.deltaTime);
		transform.localEulerAngles = angles;
	}
	
	/// <summary>
	/// Swipes that this carousel takes: the top half of the screen.
	/// </summary>
	protected virtual bool InBand(float y)
	{
		return y > Screen.height * 0.5f;
	}
	
	public void On()
	{
		enabled = true;
	}
	
	public void Off()
	{
		enabled = false;
	}
}
