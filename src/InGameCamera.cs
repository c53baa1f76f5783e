using UnityEngine;

/// <summary>
/// Orbit camera rig built under this object. It also handles click selection of Movable objects and
/// dragging them along one axis with a handle.
/// </summary>
public class InGameCamera : MonoBehaviour {


	#region Fields
	//The classic rotate-x and position holders
	public GameObject pos;
	public GameObject rotX;
	public GameObject rotY;
	public GameObject zoom;
	public GameObject selfieCam;

	//For preserving values widthout scaling
	Vector3 posTemp;
	Vector3 zoomTemp;

	//Constants for adjusting speeds/values
	const int TRANSFORM_SPEED = 5;
	const int ZOOM_SPEED = 50;
	const float START_ROTATION = 15.0f;
	const float START_POSITION = -20.0f;

	//Constants for locating GameObjects neccesary for Rig
	const string CAMERA_NAME = "SelfieCam";
	const string ZOOM_NAME = "Zoom";
	const string ROTATION_NAME = "RotX";
	const string ROOT_NAME = "CameraRig";
	const string POSITION_NAME = "Pos";



	//Stuff that we should work with based on click detection

	GameObject selection;//the currently selected object

	//Layermasks for raycast detection
	public LayerMask MovableObjects;
	public LayerMask Gizmos;

	public GameObject moveGizmo;
	GameObject currentGizmo;//the specific gizmo currently being held

	//selfie snap stuff

	public Camera renderCam;
	Texture2D square;
	Texture2D sixteenNine;
	public RenderTexture rt;


	#endregion

	//Just setting up the game environment
	void Awake()
	{
		// Builds the rig hierarchy before Update reads pos, rotX or zoom.
		CreateSelf();
		System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/QuestSnapShots");

		square = new Texture2D(1024,1024, TextureFormat.RGBA32, false);
		sixteenNine = new Texture2D(1920, 1080, TextureFormat.RGBA32, false);
	}

	//All call functions are here
	void Update()
	{
		// CheckClicks runs before MoveObject, so a handle grabbed this frame drags at once.
		// Move3DGizmo runs last, so the handle follows the moved selection.
		TransformRig();
		CheckClicks();
		CheckButtons();
		MoveObject();
		Move3DGizmo();
	}

	void CheckButtons()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			Capture();
		}
	}

	void MoveObject()
	{
		//must have a selected object and an active gizmo
		if (selection != null && currentGizmo != null)
		{
			//Ray originates from the mouse, going away from the camera
			Ray mouseRay;
			RaycastHit hit;

			mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(mouseRay, out hit, Mathf.Infinity, Gizmos))
			{
				float posChange;
				// Axes are compared exactly, and anything other than right or forward is treated
				// as Y.
				if (currentGizmo.GetComponent<Gizmo>().GetAxis == Vector3.right)
				{
					posChange = hit.point.x;
				}
				else
				if (currentGizmo.GetComponent<Gizmo>().GetAxis == Vector3.forward)
				{
					posChange = hit.point.z;
				}
				else
				{
					posChange = hit.point.y;
				}

				Vector3 axis = currentGizmo.GetComponent<Gizmo>().GetAxis;

				Vector3 uMask = selection.transform.position;

				//Change selcted's position
				uMask.x *= (1 - axis.x);
				uMask.y *= (1 - axis.y);
				uMask.z *= (1 - axis.z);

				selection.transform.position = uMask + (axis * posChange);
			}
		}
	}

	//deselect the currently selected object if it exists
	void Deselect()
	{
		if(selection != null)
		{
			selection.GetComponent<SelectableObject>().Deselected();
			selection = null;
			moveGizmo.SetActive(false);
		}
	}

	//Check for clicking on movable objects or clicking on gizmo
	void CheckClicks()
	{
		// LeftAlt plus left click rotates the rig, so it never selects.
		if (Input.GetMouseButtonDown(0) && !Input.GetKey(KeyCode.LeftAlt))
		{
			//Ray originates from the mouse, going away from the camera
			Ray mouseRay;
			RaycastHit hit;

			mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Only the MovableObjects mask is tested first. A selected object moves to the
			// "Selected" layer, so clicking it again reaches the handle test.
			if (Physics.Raycast(mouseRay, out hit, Mathf.Infinity, MovableObjects))
			{
				//We click on a moveable object
				if (hit.transform.tag == "Movable")
				{
					//remove old selection, set new object as selection
					Deselect();
					selection = hit.transform.gameObject;
					selection.GetComponent<SelectableObject>().Selected();
					moveGizmo.SetActive(true);
				}
			}
			else
			if (Physics.Raycast(mouseRay, out hit, Mathf.Infinity, Gizmos))
			{
				//We are using drag gizmo
				currentGizmo = hit.transform.gameObject;
				BoxCollider[] col = currentGizmo.GetComponents<BoxCollider>();

				//Toggle gizmo collider using manipulator
				foreach (BoxCollider c in col)
				{
					c.enabled = true;
				}
			}
			else
			{
				Deselect();
			}
		}

		//Remove gizmo informatoin when we stop draggign it
		if(Input.GetMouseButtonUp(0) && currentGizmo != null)
		{
			BoxCollider[] col = currentGizmo.GetComponents<BoxCollider>();

			//Toggle gizmo collider using manipulator
			foreach(BoxCollider c in col)
			{
				c.enabled = false;
			}

			currentGizmo = null;
		}
	}

	//Follow selected object
	void Move3DGizmo()
	{
		if(selection != null)
		{
			moveGizmo.transform.position = selection.transform.position;
		}
	}

	//Setting up the rotation/position/zoom objects required for the rig
	void CreateSelf()
	{
		// Hierarchy: this (yaw) > Pos > RotX (pitch) > Zoom > SelfieCam. The MainCamera tag lets
		// Camera.main find it.
		selfieCam = new GameObject();
		selfieCam.AddComponent<Camera>();
		selfieCam.tag = "MainCamera";
		zoom = new GameObject();
		rotX = new GameObject();
		pos = new GameObject();
		rotY = gameObject;

		//Useful to set object names
		selfieCam.name = CAMERA_NAME;
		zoom.name = ZOOM_NAME;
		rotX.name = ROTATION_NAME;
		rotY.name = ROOT_NAME;
		pos.name = POSITION_NAME;

		//Ensures necessary parent structure
		selfieCam.transform.parent = zoom.transform;
		zoom.transform.parent = rotX.transform;
		rotX.transform.parent = pos.transform;
		pos.transform.parent = transform;

		//Ensures entities start from expected values
		rotX.transform.rotation = Quaternion.Euler(START_ROTATION, 0, 0);
		zoom.transform.localPosition = new Vector3(0, 0, START_POSITION);
	}

	//Checking  the order of camera movement
	//Move camera if LeftAlt button is pressed
	void TransformRig()
	{
		if (Input.GetKey(KeyCode.LeftAlt))//Holding button for transformation control 
		{
			//Middle mouse moves the position of the rig
			if (Input.GetMouseButton(2))
			{
				// Pans in the rig's local XZ plane, then moves the root to the result and resets
				// pos. pos always ends at zero under the root.
				posTemp = pos.transform.localPosition;
				posTemp += new Vector3(-Input.GetAxis("Mouse X") / TRANSFORM_SPEED, 0, -Input.GetAxis("Mouse Y") / TRANSFORM_SPEED);
				pos.transform.localPosition = posTemp;
				rotY.transform.position = pos.transform.position;
				pos.transform.localPosition = Vector3.zero;
			}

			//Left mouse rotates the rig around its own local axes
			if (Input.GetMouseButton(0))
			{
				// Yaw is on the root and pitch is on RotX, so the pitch axis turns with the yaw.
				rotY.transform.Rotate(0, -Input.GetAxis("Mouse X"), 0);
				rotX.transform.Rotate(-Input.GetAxis("Mouse Y"), 0, 0);
			}

			//Right mouse zooms along the z axis
			if (Input.GetMouseButton(1))
			{
				zoomTemp = zoom.transform.localPosition;
				zoomTemp += new Vector3(0,0,Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y"));
				zoom.transform.localPosition = zoomTemp;
			}
		}

		//Scroll wheel zoom
		if(Input.GetAxis("Mouse ScrollWheel") != 0)
		{
			zoomTemp = zoom.transform.localPosition;
			// The scroll delta is scaled by 50. A positive scroll moves toward +z, which is closer
			// to the pivot from the -20 start.
			zoomTemp += new Vector3(0, 0, Input.GetAxis("Mouse ScrollWheel") * ZOOM_SPEED);
			zoom.transform.localPosition = zoomTemp;
		}
	}

	public void Capture()
	{
		renderCam.targetTexture = rt;
		Texture2D renderResult = new Texture2D(rt.width, rt.height, TextureFormat.RGBA32, false);
		renderCam.Render();
		RenderTexture.active = rt;
		renderResult.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
		byte[] byteArray = renderResult.EncodeToPNG();
		Destroy(renderResult);
		string filename = Application.persistentDataPath + "/QuestSnapShots/Image" + System.DateTime.Now.TimeOfDay.TotalMinutes.ToString() + ".png";

		System.IO.File.WriteAllBytes(filename, byteArray);

		Camera.main.Render();
	}
}
