/*
 * Keeps scene props and animals from vanishing for good. An object passed to OnDestroyObject is
 * queued with the type, position and rotation stored on its ObjectID; later it is destroyed and
 * rebuilt from a serialized prefab at that same pose. Each LateUpdate looks only at the head of
 * the queue, first trying to recreate it and then, outside the "Jungle_Theme" level, trying to
 * destroy it. Both steps wait until the entry's stored position is far from the character and not
 * in front of the main camera, so the swap happens out of view. The queue is first-in first-out,
 * and an entry leaves it only after its replacement has been instantiated.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Members take their ordinals from their order, starting with NONE at 0, and Unity serializes enum
/// fields as those ints. Inserting or reordering a member therefore changes what any already saved
/// ObjectID type refers to.
/// </summary>
public enum eOBJECT_TYPE
{
	/// <summary>
	/// Has no prefab, and getPrefabToInstanciate returns null for it, so a queued entry of this
	/// type is never rebuilt.
	/// </summary>
	NONE,
	WOODENBOX,
	APPLE_FRUIT_BOX,
	MANGO_BOX,
	WATERMELON_BOX,
	CART,
	CART_WHEEL,
	BANANA_TREE,
	FENCE,
	GRAPES,
	PUMPKIN,
	CABBAGE,
	SUNFLOWER,
	REDFLOWER,
	WOOD,
	BARREL,
	POT,
	FRUIT_SHOP,
	WOODEN_BUCKET,
	WOODEN_BOX_1,
	WOODEN_BOX_2,
	WOODEN_BOX_3,
	CITY_MAILBOX,
	CITY_DUSTBIN,
	CITY_GARBBAGECOLLECTOR,
	CITY_GARBBAGEBAG,
	CITY_BARRICADE,
	CITY_FIREHYDRANT,
	CITY_PATHBLOCKER,
	CITY_STREETLAMP,
	CITY_WOODENCARTE,
	CITY_STREETSIGN_1,
	CITY_STREETSIGN_2,
	CITY_STREETSIGN_3,
	CITY_STREETSIGN_4,
	CITY_STREETSIGN_5,
	CITY_STREETSIGN_6,
	CITY_STREETSIGN_7,
	CITY_STREETSIGN_8,
	CITY_STREETSIGN_9,
	CITY_STREETSIGN_10,
	CITY_STREETSIGN_11,
	CITY_STREETSIGN_12,
	CITY_STREETSIGN_13,
	CITY_STREETSIGN_14,
	CITY_BICYCLE,
	CITY_Humans,
	JUNGLE_ELEPHANT,
	JUNGLE_HIPPO,
	JUNGLE_DEER,
	JUNGLE_ZEBRA,
	JUNGLE_SHEEP,
	JUNGLE_RHINO,
	JUNGLE_LION,
	JUNGLE_BEAR,
	JUNGLE_COW
}
public class ObjectsHandler : MonoBehaviour 
{	
	#region StartUpVars
	/// <summary>
	/// Set in Awake, so other scripts can reach it from their Start. If more than one handler
	/// exists, the last one to wake wins.
	/// </summary>
	public static ObjectsHandler Instance;
	#endregion StartUpVars

	/// <summary>
	/// Prefab slots read by getPrefabToInstanciate, one per object type. A slot left empty means
	/// that type cannot be rebuilt, and its entry stays at the head of the queue.
	/// </summary>
	[SerializeField] private GameObject mp_WoodenBox 			= null;

	[SerializeField] private GameObject mp_AppleBox 			= null;
	[SerializeField] private GameObject mp_WaterMelonBox 		= null;
	[SerializeField] private GameObject mp_MangoBox 			= null;
	[SerializeField] private GameObject mp_Cart					= null;
	[SerializeField] private GameObject mp_CartWheel 			= null;
	[SerializeField] private GameObject mp_BananaTree 			= null;
	[SerializeField] private GameObject mp_Fence 				= null;
	[SerializeField] private GameObject mp_Grapes 				= null;
	[SerializeField] private GameObject mp_Pumpkin 				= null;
	[SerializeField] private GameObject mp_Cabbage 				= null;
	[SerializeField] private GameObject mp_SunFlower 			= null;
	[SerializeField] private GameObject mp_RedFlower 			= null;
	[SerializeField] private GameObject mp_WoodBunch 			= null;
	[SerializeField] private GameObject mp_Barrel 				= null;
	[SerializeField] private GameObject mp_Pot 					= null;
	[SerializeField] private GameObject mp_FruitBox 			= null;
	[SerializeField] private GameObject mp_WoodenBucket 		= null;
	[SerializeField] private GameObject mp_WoodenBox1 			= null;
	[SerializeField] private GameObject mp_WoodenBox2 			= null;
	[SerializeField] private GameObject mp_WoodenBox3 			= null;

	// CITY
	[Space(50)]
	[SerializeField] private GameObject mp_CITY_MailBox 		= null;
	[SerializeField] private GameObject mp_CITY_DustBin 		= null;
	[SerializeField] private GameObject mp_CITY_GarbbageCollector= null;
	[SerializeField] private GameObject mp_CITY_GarbbageBag 	= null;
	[SerializeField] private GameObject mp_CITY_Barriacade 		= null;
	[SerializeField] private GameObject mp_CITY_FireHydrant 	= null;
	[SerializeField] private GameObject mp_CITY_PathBlocker 	= null;
	[SerializeField] private GameObject mp_CITY_StreetLamp 		= null;
	[SerializeField] private GameObject mp_CITY_PaperBox 		= null;
	[SerializeField] private GameObject mp_CITY_WoodenCarte 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign1 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign2 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign3 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign4 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign5 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign6 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign7 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign8 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign9 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign10 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign11 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign12 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign13 	= null;
	[SerializeField] private GameObject mp_CITY_StreetSign14 	= null;
	[SerializeField] private GameObject mp_CITY_BiCycle 		= null;
	[SerializeField] private GameObject mp_CITY_Humans 			= null;
	
	// JUNGLE
	[Space(50)]
	[SerializeField] private GameObject mp_Jungle_Elephant 		= null;
	[SerializeField] private GameObject mp_Jungle_Hippo 		= null;
	[SerializeField] private GameObject mp_Jungle_Deer 			= null;
	[SerializeField] private GameObject mp_Jungle_Zebra 		= null;
	[SerializeField] private GameObject mp_Jungle_Sheep 		= null;
	[SerializeField] private GameObject mp_Jungle_Rhino 		= null;
	[SerializeField] private GameObject mp_Jungle_Lion 			= null;
	[SerializeField] private GameObject mp_Jungle_Beer 			= null;
	[SerializeField] private GameObject mp_Jungle_Cow 			= null;

	/// <summary>
	/// Cached in Start from CharacterController.Instance. Both queue steps measure distance from
	/// its position, and they reach that code only when the queue has entries, so it must be set by
	/// then.
	/// </summary>
	GameObject Character = null;

	/// <summary>
	/// Queue of pending destroy-and-rebuild records, created lazily on the first OnDestroyObject
	/// call. Until then both LateUpdate steps return at their null check.
	/// </summary>
	List<ObjectRecreationClass> mc_ObjectsToBeCreated = null;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		Character = CharacterController.Instance.gameObject;
	}


	/// <summary>
	/// Recreation runs before destruction each frame. An object destroyed here is therefore rebuilt
	/// no earlier than the next frame, once Unity treats the destroyed reference as null.
	/// </summary>
	void LateUpdate()
	{
		createObjectAfterSomeDelay();
		// In the "Jungle_Theme" level this handler never destroys queued objects itself. An entry
		// there waits until its object is destroyed by other means before it can be rebuilt.
		if(Application.loadedLevelName != "Jungle_Theme")
		{
			DestroyCollidedObject();
		}
	}

	/// <summary>
	/// Queues parentObject for a later rebuild but does not destroy anything itself. Objects
	/// without an ObjectID, or already queued, are ignored.
	/// </summary>
	public void OnDestroyObject(GameObject parentObject)
	{
		if(mc_ObjectsToBeCreated == null)
		{
			mc_ObjectsToBeCreated = new List<ObjectRecreationClass>(); 
		}
		ObjectID l_ObjectID = parentObject.GetComponent<ObjectID>();

		// The duplicate check runs before the ObjectID check and compares instance IDs. Repeated
		// calls for the same object, for example on every collision, add only one entry.
		if(checkForObjectAlreadyAddedInQueueForRecreation(parentObject) || !l_ObjectID)
		{
			return;
		}

		ObjectRecreationClass l_ObjectRecreationClass = new ObjectRecreationClass();
		l_ObjectRecreationClass.mg_RefObject 		= parentObject;
		l_ObjectRecreationClass.mObjectType 		= l_ObjectID.mObjectType;
		// The pose comes from the values stored on ObjectID, not from the object's current
		// transform. An object that has been moved or knocked over comes back at its stored place
		// and angle.
		l_ObjectRecreationClass.mv_ObjectPos 		= l_ObjectID.mv_ObjectPosition;
		l_ObjectRecreationClass.mv_ObjectRotation 	= l_ObjectID.mv_ObjectRotation;
		
		mc_ObjectsToBeCreated.Add(l_ObjectRecreationClass);
	}

	/// <summary>
	/// Destroys the head entry's object once it is far enough away and not in front of the camera.
	/// The entry stays queued so createObjectAfterSomeDelay can rebuild it.
	/// </summary>
	void DestroyCollidedObject()
	{
		if(mc_ObjectsToBeCreated == null || mc_ObjectsToBeCreated.Count <= 0)
		{
			return;
		}
		ObjectRecreationClass l_ObjectRecreationClass = mc_ObjectsToBeCreated[0];
		// Once the reference has been destroyed this returns every frame, leaving the entry for
		// createObjectAfterSomeDelay.
		if(!l_ObjectRecreationClass.mg_RefObject)
		{
			return;
		}

		Vector3 l_CharPos 		= Character.transform.position;
		Vector3 l_ObjectPos 	= l_ObjectRecreationClass.mv_ObjectPos;

		// Example: with the character at the origin and the stored position at (0,0,30), the
		// distance is 30, which is under 34, so nothing happens this frame.
		if(Vector3.Distance(l_CharPos, l_ObjectPos) < 34)
		{
			return;
		}
		// The dot product is negative when the stored position lies in front of the camera,
		// because camera position minus object position then points against the forward vector.
		// Only positions level with or behind the camera pass. Example: camera at the origin
		// looking along +z, object at (0,0,10), gives dot((0,0,1),(0,0,-10)) = -10, so it returns.
		if(Vector3.Dot(Camera.main.transform.forward, Camera.main.transform.position - l_ObjectRecreationClass.mv_ObjectPos) < 0)
		{
			return;
		}
		
		print(l_ObjectRecreationClass.mg_RefObject.name);

		Destroy(l_ObjectRecreationClass.mg_RefObject);
	}

	/// <summary>
	/// Linear scan over the queue, matching by instance ID. The caller creates the list first, so
	/// it is never null here.
	/// </summary>
	bool checkForObjectAlreadyAddedInQueueForRecreation(GameObject recreationObj)
	{
		foreach(ObjectRecreationClass l_ObjRecClass in mc_ObjectsToBeCreated)
		{
			if(l_ObjRecClass.mg_RefObject.GetInstanceID() == recreationObj.GetInstanceID())
			{
				return true;
			}		
		}
		return false;
	}

	/// <summary>
	/// Rebuilds the head entry once its original object is gone and the stored spot is at least 35
	/// units from the character and not in front of the camera, then removes the entry from the
	/// queue.
	/// </summary>
	void createObjectAfterSomeDelay()
	{
		if(mc_ObjectsToBeCreated == null || mc_ObjectsToBeCreated.Count <= 0)
		{
			return;
		}
		ObjectRecreationClass l_ObjectRecreationClass = mc_ObjectsToBeCreated[0];
		// Nothing is rebuilt while the original still exists. An entry first needs
		// DestroyCollidedObject, or other code, to remove its object.
		if(l_ObjectRecreationClass.mg_RefObject)
		{
			return;
		}
		
		Vector3 l_CharPos 		= Character.transform.position;
		Vector3 l_ObjectPos 	= l_ObjectRecreationClass.mv_ObjectPos;
		
		// This step uses 35 where the destroy step uses 34. With the character 34.5 units away,
		// the object can be destroyed but not yet rebuilt, so it stays missing until the distance
		// reaches 35.
		if(Vector3.Distance(l_CharPos, l_ObjectPos) < 35)
		{
			return;
		}
		if(Vector3.Dot(Camera.main.transform.forward, Camera.main.transform.position - l_ObjectRecreationClass.mv_ObjectPos) < 0)
		{
			return;
		}

		GameObject l_prefabToLoad = getPrefabToInstanciate(l_ObjectRecreationClass.mObjectType);
		// A null prefab (type NONE, a type without a case, or an empty slot) returns without
		// removing the entry. The same head is then retried every frame, and the entries behind it
		// wait.
		if(!l_prefabToLoad)
		{
			return;
		}

		GameObject l_ObjectToCreate = Instantiate(l_prefabToLoad, l_ObjectRecreationClass.mv_ObjectPos, Quaternion.identity) as GameObject;
		// The stored rotation is a set of Euler angles in degrees, applied after spawning with
		// identity rotation.
		l_ObjectToCreate.transform.eulerAngles = l_ObjectRecreationClass.mv_ObjectRotation;

		// Assigning transform.parent keeps the world position and rotation just set, so rebuilt
		// objects end up as children of this handler.
		l_ObjectToCreate.transform.parent = transform;
		
		// The entry is removed only after a successful spawn, so a frame that stops at any earlier
		// check leaves it for the next attempt.
		mc_ObjectsToBeCreated.RemoveAt(0);
	}


	/// <summary>
	/// Maps an object type to its serialized prefab field. NONE and any value without a case yield
	/// null; JUNGLE_BEAR, for instance, reads mp_Jungle_Beer.
	/// </summary>
	GameObject getPrefabToInstanciate(eOBJECT_TYPE _objType)
	{
		GameObject l_prefabToLoad = null;

		switch(_objType)
		{
		case eOBJECT_TYPE.NONE:
				l_prefabToLoad = null;
				break;
		case eOBJECT_TYPE.WOODENBOX:
				l_prefabToLoad = mp_WoodenBox;
				break;
		case eOBJECT_TYPE.APPLE_FRUIT_BOX:
				l_prefabToLoad = mp_AppleBox;
				break;
		case eOBJECT_TYPE.MANGO_BOX:
				l_prefabToLoad = mp_MangoBox;
				break;
		case eOBJECT_TYPE.WATERMELON_BOX:
				l_prefabToLoad = mp_WaterMelonBox;
				break;
		case eOBJECT_TYPE.CART:
				l_prefabToLoad = mp_Cart;
				break;
		case eOBJECT_TYPE.CART_WHEEL:
				l_prefabToLoad = mp_CartWheel;
				break;
		case eOBJECT_TYPE.BANANA_TREE:
				l_prefabToLoad = mp_BananaTree;
				break;
		case eOBJECT_TYPE.FENCE:
				l_prefabToLoad = mp_Fence;
				break;
		case eOBJECT_TYPE.REDFLOWER:
				l_prefabToLoad = mp_RedFlower;
				break;
		case eOBJECT_TYPE.SUNFLOWER:
				l_prefabToLoad = mp_SunFlower;
				break;
		case eOBJECT_TYPE.WOOD:
				l_prefabToLoad = mp_WoodBunch;
				break;
		case eOBJECT_TYPE.GRAPES:
				l_prefabToLoad = mp_Grapes;
				break;
		case eOBJECT_TYPE.PUMPKIN:
				l_prefabToLoad = mp_Pumpkin;
				break;
		case eOBJECT_TYPE.CABBAGE:
				l_prefabToLoad = mp_Cabbage;
				break;
		case eOBJECT_TYPE.BARREL:
				l_prefabToLoad = mp_Barrel;
				break;
		case eOBJECT_TYPE.POT:
				l_prefabToLoad = mp_Pot;
				break;
		case eOBJECT_TYPE.WOODEN_BUCKET:
				l_prefabToLoad = mp_WoodenBucket;
				break;
		case eOBJECT_TYPE.WOODEN_BOX_1:
				l_prefabToLoad = mp_WoodenBox1;
				break;
		case eOBJECT_TYPE.WOODEN_BOX_2:
				l_prefabToLoad = mp_WoodenBox2;
				break;
		case eOBJECT_TYPE.WOODEN_BOX_3:
				l_prefabToLoad = mp_WoodenBox3;
				break;
		case eOBJECT_TYPE.FRUIT_SHOP:
				l_prefabToLoad = mp_FruitBox;
				break;
		case eOBJECT_TYPE.CITY_BARRICADE:
				l_prefabToLoad = mp_CITY_Barriacade;
				break;
		case eOBJECT_TYPE.CITY_BICYCLE:
				l_prefabToLoad = mp_CITY_BiCycle;
				break;
		case eOBJECT_TYPE.CITY_DUSTBIN:
				l_prefabToLoad = mp_CITY_DustBin;
				break;
		case eOBJECT_TYPE.CITY_FIREHYDRANT:
				l_prefabToLoad = mp_CITY_FireHydrant;
				break;
		case eOBJECT_TYPE.CITY_GARBBAGEBAG:
				l_prefabToLoad = mp_CITY_GarbbageBag;
				break;
		case eOBJECT_TYPE.CITY_GARBBAGECOLLECTOR:
				l_prefabToLoad = mp_CITY_GarbbageCollector;
				break;
		case eOBJECT_TYPE.CITY_MAILBOX:
				l_prefabToLoad = mp_CITY_MailBox;
				break;
		case eOBJECT_TYPE.CITY_PATHBLOCKER:
				l_prefabToLoad = mp_CITY_PathBlocker;
				break;
		case eOBJECT_TYPE.CITY_STREETLAMP:
				l_prefabToLoad = mp_CITY_StreetLamp;
				break;
		case eOBJECT_TYPE.CITY_STREETSIGN_1:
				l_prefabToLoad = mp_CITY_StreetSign1;
				break;	
		case eOBJECT_TYPE.CITY_STREETSIGN_2:
				l_prefabToLoad = mp_CITY_StreetSign2;
				break;	
		case eOBJECT_TYPE.CITY_STREETSIGN_3:
				l_prefabToLoad = mp_CITY_StreetSign3;
				break;	
		case eOBJECT_TYPE.CITY_STREETSIGN_4:
				l_prefabToLoad = mp_CITY_StreetSign4;
				break;	
		case eOBJECT_TYPE.CITY_STREETSIGN_5:
				l_prefabToLoad = mp_CITY_StreetSign5;
				break;	
		case eOBJECT_TYPE.CITY_STREETSIGN_6:
				l_prefabToLoad = mp_CITY_StreetSign6;
				break;	
		case eOBJECT_TYPE.CITY_STREETSIGN_7:
				l_prefabToLoad = mp_CITY_StreetSign7;
				break;
		case eOBJECT_TYPE.CITY_STREETSIGN_8:
				l_prefabToLoad = mp_CITY_StreetSign8;
				break;	
		case eOBJECT_TYPE.CITY_STREETSIGN_9:
				l_prefabToLoad = mp_CITY_StreetSign9;
				break;	
		case eOBJECT_TYPE.CITY_STREETSIGN_10:
				l_prefabToLoad = mp_CITY_StreetSign10;
				break;	
		case eOBJECT_TYPE.CITY_STREETSIGN_11:
				l_prefabToLoad = mp_CITY_StreetSign11;
				break;	
		case eOBJECT_TYPE.CITY_STREETSIGN_12:
				l_prefabToLoad = mp_CITY_StreetSign12;
				break;	
		case eOBJECT_TYPE.CITY_STREETSIGN_13:
				l_prefabToLoad = mp_CITY_StreetSign13;
				break;
		case eOBJECT_TYPE.CITY_STREETSIGN_14:
				l_prefabToLoad = mp_CITY_StreetSign14;
				break;
		case eOBJECT_TYPE.CITY_WOODENCARTE:
				l_prefabToLoad = mp_CITY_WoodenCarte;
				break;
		case eOBJECT_TYPE.CITY_Humans:
				l_prefabToLoad = mp_CITY_Humans;
				break;
		
		case eOBJECT_TYPE.JUNGLE_ELEPHANT:
				l_prefabToLoad = mp_Jungle_Elephant;
				break;	
		case eOBJECT_TYPE.JUNGLE_HIPPO:
				l_prefabToLoad = mp_Jungle_Hippo;
				break;	
		case eOBJECT_TYPE.JUNGLE_BEAR:
				l_prefabToLoad = mp_Jungle_Beer;
				break;	
		case eOBJECT_TYPE.JUNGLE_COW:
				l_prefabToLoad = mp_Jungle_Cow;
				break;	
		case eOBJECT_TYPE.JUNGLE_DEER:
				l_prefabToLoad = mp_Jungle_Deer;
				break;	
		case eOBJECT_TYPE.JUNGLE_LION:
				l_prefabToLoad = mp_Jungle_Lion;
				break;		
		case eOBJECT_TYPE.JUNGLE_SHEEP:
				l_prefabToLoad = mp_Jungle_Sheep;
				break;	
		case eOBJECT_TYPE.JUNGLE_RHINO:
				l_prefabToLoad = mp_Jungle_Rhino;
				break;	
		case eOBJECT_TYPE.JUNGLE_ZEBRA:
				l_prefabToLoad = mp_Jungle_Zebra;
				break;
		
		default:
				l_prefabToLoad = null;
				break;
		}
		return l_prefabToLoad;
	}

}

/// <summary>
/// One queued rebuild: the live object to wait on, plus the type and pose to restore it with.
/// </summary>
class ObjectRecreationClass
{
	/// <summary>
	/// Tested with Unity's overloaded truth check, so it reads as false once the object has been
	/// destroyed, even though the field still holds the reference.
	/// </summary>
	public GameObject 	mg_RefObject 			= null;
	public eOBJECT_TYPE mObjectType				= eOBJECT_TYPE.NONE;
	public Vector3 		mv_ObjectPos 			= Vector3.zero;
	public Vector3 		mv_ObjectRotation 		= Vector3.zero;
}
