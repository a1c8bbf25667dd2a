using UnityEngine;

/// <summary>
/// On each piece of scenery the goat can knock over: its kind and the place and rotation it is
/// rebuilt at.
/// </summary>
public class ObjectID : MonoBehaviour 
{
	public eOBJECT_TYPE mObjectType						= eOBJECT_TYPE.NONE;
	[HideInInspector]public Vector3 mv_ObjectPosition	= Vector3.zero;
	[HideInInspector]public Vector3 mv_ObjectRotation	= Vector3.zero;
	
	void Awake()
	{
		mv_ObjectPosition = transform.position;
		mv_ObjectRotation = transform.eulerAngles;
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject == CharacterController.Instance.gameObject)
		{
			ObjectsHandler.Instance.OnDestroyObject(gameObject);
		}
	}
}
