using UnityEngine;

public class GunRotator : MonoBehaviour {

	public bool isRotation;

	// Use this for initialization
	void Start () {

		isRotation = true;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isRotation)
		{
		}

		// Only the first touch drags. Horizontal motion spins the gun about world Y at -1.5
		// degrees per pixel, so 10 px to the right turns it 15 degrees the other way.
		if (Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase==TouchPhase.Moved)
			{
				
				isRotation = false;
				// Get movement of the finger since last frame
				Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
				transform.Rotate(0,touchDeltaPosition.x * -1.5f,0, Space.World);
			}
		}

			
	}
}
