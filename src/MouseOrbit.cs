using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class MouseOrbit : MonoBehaviour {
	
	public Transform target;
	private float distanceTMP;
	private float distance = 20.0f;
	private float xSpeed = 250.0f;
	private float ySpeed = 120.0f;
	private float yMinLimit = 10f;
	private float yMaxLimit = 50f;
	
	public float minDistance = 5;
	private float maxDistance = 20;
	private float pinchSpeed =1.5f;
	Touch touch;
	float lastDist;
	float curDist;
	
	bool isMobile;
	private Rect workInRect = new Rect (0,0,0,0);
	[Range(0,1)]
	private float workInRectCoefficient = 0.55f;
	private float x = 0.0f;
	private float y = 0.0f;
	
	private float turnSpeed = 10.0f;
	
	private float sensitivity;
	private float currentInches = 0.0f;
	private BoxCollider boxCollider;


	// Use this for initialization
	void Start () {
		// Input area is the central 55% of the screen, shifted right by a tenth of the screen
		// width.
		workInRect = new Rect (Screen.width / 2 - Screen.width / 2 * workInRectCoefficient + Screen.width / 10,Screen.height / 2 - Screen.height / 2 * workInRectCoefficient,Screen.width * workInRectCoefficient,Screen.height * workInRectCoefficient);
		isMobile = true;
		CalculateSensitivity();
		
		// Distance is taken from the starting placement, so target must be assigned before Start.
		this.distance = Vector3.Distance(transform.position, target.transform.position);
		
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		
	    // Make the rigid body not change rotation
	   	if (rigidbody)
			rigidbody.freezeRotation = true;
	}
	
	void CalculateSensitivity(){
		float curInch = ScreenInch();
		
		// Rotation speed scales with the screen diagonal; e.g. a 5-inch diagonal gives 0.1.
		sensitivity = curInch / 50;
		currentInches = curInch;
	}
	
	float ScreenInch(){
		float scDpi = Screen.dpi;
		
		// DPI values outside 25 to 1000 are treated as unreported and replaced with 150.
		if(scDpi < 25 || scDpi > 1000){
			scDpi = 150;		
		}
		
		float widthSquared = Screen.width * Screen.width;
		float heightSquared = Screen.height * Screen.height;
		
		float diagonal = Mathf.Sqrt(widthSquared + heightSquared);
		
		return diagonal / scDpi;
	}
	
	void Mobile(){
		// Only single-finger drags rotate; multi-touch is ignored.
		if(Input.touchCount == 1){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				touch = Input.GetTouch(0);
				x += touch.deltaPosition.x * xSpeed * Time.deltaTime * sensitivity;
				y -= touch.deltaPosition.y * ySpeed * Time.deltaTime * sensitivity;
			}
		}
	}
	
	private bool mousePressed;
	
	void Other(){
		if(Input.GetMouseButtonDown(0)){
			mousePressed = true;
		}
		
		if(Input.GetMouseButtonUp(0)){
			mousePressed = false;
		}
		
		if(mousePressed){
			x += Input.GetAxis("Mouse X") * xSpeed * Time.deltaTime * sensitivity;
			y -= Input.GetAxis("Mouse Y") * ySpeed * Time.deltaTime * sensitivity;
		}
	}
	
	void Update()
	{
		if (target){
			// Input.mousePosition also follows the first touch, so the rectangle gates touch
			// rotation too.
			if(workInRect.Contains(Input.mousePosition)){
				if(isMobile)
					Mobile();
				else
					Other();
			}

			// Pitch is clamped to 10 to 50 degrees; yaw wraps freely.
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			transform.rotation = rotation;
			
			// Orbit position is distance units behind the target along the camera's rotated
			// forward axis.
			transform.position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
			
		}
	}
	
	static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	
	private Vector2 StartPos = new Vector2(0,0);
	private int SwipeID;
	
	float minMovement = 0.1f;
	float buttonCooler = 1f;
	
	void Swipe()
	{
		//update all of the touches
		foreach (Touch touch in Input.touches)
		{  
			//get the position and the tap count of the touch
			Vector2 pos = touch.position;
			int tapCount = touch.tapCount;

			//determine if the touch is a new touch or not		
			if (touch.phase == TouchPhase.Began && SwipeID == -1)
			{
				SwipeID = touch.fingerId;
				StartPos = pos;
			}
			//if the touch isnt a new one, check if it has ended.
			else if (touch.fingerId == SwipeID)
			{ 
				//figure out the difference between the start and current position
				Vector2 dif = pos - StartPos;
				
				//if the touch has moved far enough it is counted as a swipe
				if (touch.phase == TouchPhase.Moved && dif.magnitude > minMovement)
				{
					//reset the swipe ID so we can get new swipes
					SwipeID = -1; 
					
					//if its gone far enough, figure out the direction by comparing the lengths of the horizontal and vertical legs.
					if (Mathf.Abs(dif.x) > Mathf.Abs(dif.y)) //Horizontal check
					{
						if (dif.x > 0)
							Debug.Log("right");//Right
						else
							Debug.Log("left");//Left
				
					}
					else //Vertical check
					{
						if (dif.y > 0)
							Debug.Log("up");//Up
						else
							Debug.Log("down");//Down
					}
				}
				else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					//reset the touch
					SwipeID = -1;
					
					//check for a tap, and make sure it hasnt been too close to the last one
					if (buttonCooler > 0 && tapCount >= 2)
						continue;
				
					//if its ok then reset the cycle
					buttonCooler = 0.5f;
					
					tapCount++; //increment the tap count
				}//check for a tap
			} //end of checking touch
		}//end of touch checks
	}
}
