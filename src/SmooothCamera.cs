//Simple Follow Script

using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmooothCamera : MonoBehaviour 
{

	private GameObject PlayerCroc;
	public Transform PlayerPos;
	private string selectedCroc;
	public GameObject croc1;
	public GameObject croc2;
	public GameObject croc3;
	public GameObject croc4;
	public GameObject croc5;
	
	private bool isSideView;


	// The target we are following
	public Transform target;
	public Transform target2;
	public Transform CarAngle;
	
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		// Looks up the named scene objects until they are found. GameObject.Find runs every frame
		// while they are still missing.
		if(!target && GameObject.Find ("CamLookAt"))
		{
			target = GameObject.Find ("CamLookAt").transform;
		}
		if(!target2 && GameObject.Find ("Target2"))
		{
			target2 = GameObject.Find ("Target2").transform;
		}
		if(!CarAngle && GameObject.Find("carAngle"))
		{
			CarAngle = GameObject.Find("carAngle").transform;
		}
		
		if (!target)
			return;
		
		// Side view is the opposite of GlobalVariables.g_bIsMoveBack.
		isSideView = !GlobalVariables.g_bIsMoveBack;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
	
		if (GameplayManager.Instance.mGameContoller == eGAMEPLAY_CONTROLLER.MOVE_BACK)
		{
			if (!isSideView)
			{
				// The position is set to the target first, so the Lerp starts from the target
				// every frame and ends a fixed fraction of the way toward the other point instead
				// of easing over several frames.
				transform.position = target.position;
				transform.position = Vector3.Lerp(transform.position, target.position, 5 * Time.deltaTime);
			}
			else
			{
				transform.position = target.position;
				transform.position = Vector3.Lerp(transform.position, target2.position, 5 * Time.deltaTime);
			}
		}
		else
		{
			transform.position = target.position;
			// CarAngle must be set or found by now; there is no null check before its position is
			// read.
			transform.position = Vector3.Lerp(transform.position, CarAngle.position, 5 * Time.deltaTime);
		}
		
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
}
