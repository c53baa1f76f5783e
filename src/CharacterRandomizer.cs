using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Batch renderer: spawns ShotsPerChar copies of each enabled character in turn, each at a random
/// animation point and camera spot, and saves each render as a PNG.
/// </summary>
public class CharacterRandomizer : MonoBehaviour
{
	//Distance variables for random camera placements
	public float minDistance = 0.0f;
	public float maxDistance;
	public float xOffset;

	//rotation offset
	public float rotOffsetX;
	public float rotOffsetY;
	public float rotOffestZ = 0.0f;


	public GameObject displayMesh;


	//Number of screen shots taken
	int ss;//screenshots 
	int sc;//screenCount

	public GameObject lookAtPoint;
	public Vector3 yLookAtOffset;

	//Render stuff
	public Camera renderCam;
	public GameObject renderCamParent;
	public RenderTexture rt;

	//characters
	public GameObject[] MaleHumans;
	public GameObject[] MaleGnomes;
	public GameObject[] MaleDwarves;
	public GameObject[] MaleElves;
	public GameObject[] MaleDrows;
	public GameObject[] MaleHalflings;

	public GameObject[] FemaleHumans;
	public GameObject[] FemaleGnomes;
	public GameObject[] FemaleDwarves;
	public GameObject[] FemaleElves;
	public GameObject[] FemaleDrows;
	public GameObject[] FemaleHalflings;

	//general folder name all files are saved in

	string folderName;

	//animations list
	public List<AnimationClip> myAnimations = new List<AnimationClip>();
	public AnimatorOverrideController myAnimator;

	//Gameobject of the character we're working with
	GameObject myCharacter;

	//User interface parts
	public Text workItText;//the text that displays the WorkIt comments

	public int ScreenShotsToTake = 50;
	public int ShotsPerChar = 10;

	List<GameObject> charactersToShoot = new List<GameObject>();

	//Bool options for grabbing from a category of characters or not
	public bool includeMales = true;
	public bool includeFemales = true;

	public bool includeHumans = true;
	public bool includeGnomes = true;
	public bool includeDwarves = true;
	public bool includeElves = true;
	public bool includeDrows = true;
	public bool includeHalflings = true;

	//Text that randomly appears when taking pics
	string[] workItTexts = new string[]{
		"I'm just not getting the shot.",
		"Let's try something different…",
		"Beautiful! You are doing well. Show me a little more of the elbow that is tucked behind your body, and tilt your head this way ever-so slightly.",
		"I need to change my Memory Card, 32 gigabytes fills up fast!",
		"Oh yeah, Alien Bee lights are JUST AS GOOD as those other ones... Profoto or whatever.",
		"Don't worry I'll erase that one...",
		"Can I get a pic of us together?",
		"I think Model Releases are bullshit, you don't need to sign one.",
		"I think that went well! We should shoot again...",
		"I almost never shoot models from Model Mayhem...",
		"What do you need high-res images for? Everything is digital nowadays....",
		"Work it Gurl"
	};

	/// <summary>
	/// Adds all enabled male arrays first, then the female ones. A prefab listed in two arrays is
	/// shot twice.
	/// </summary>
	void CreateArrayofChars()
	{
		if (includeMales)
		{
			if (includeHumans)
			{
				AddCharacters(MaleHumans);
			}


			if (includeGnomes)
			{
				AddCharacters(MaleGnomes);
			}


			if (includeDwarves)
			{
				AddCharacters(MaleDwarves);
			}


			if (includeElves)
			{
				AddCharacters(MaleElves);
			}

			if (includeDrows)
			{
				AddCharacters(MaleDrows);
			}


			if (includeHalflings)
			{
				AddCharacters(MaleHalflings);
			}

		}

		if (includeFemales)
		{
			if (includeHumans)
			{
				AddCharacters(FemaleHumans);
			}


			if (includeGnomes)
			{
				AddCharacters(FemaleGnomes);
			}


			if (includeDwarves)
			{
				AddCharacters(FemaleDwarves);
			}


			if (includeElves)
			{
				AddCharacters(FemaleElves);
			}

			if (includeDrows)
			{
				AddCharacters(FemaleDrows);
			}


			if (includeHalflings)
			{
				AddCharacters(FemaleHalflings);
			}
		}
	}

	void AddCharacters(GameObject[] charsToAdd)
	{
		foreach (GameObject x in charsToAdd)
		{
			charactersToShoot.Add(x);
		}

		// Renames every clip to Anim0, Anim1 and so on. This repeats on every call but gives the
		// same result each time.
		for(int i =0; i<myAnimations.Count;i++)
		{
			string animName = "Anim" + i.ToString();
			myAnimations[i].name = animName;
		}
	}

	//Find all the characters in the assets folder
	private void Awake()
	{
		//This is run once and it takes all possible characters from the folders which contain them
		CreateArrayofChars();

		// The folder is named by fractional minutes since midnight, so each run gets a new folder.
		folderName = "/" + System.DateTime.Now.TimeOfDay.TotalMinutes.ToString();
		System.IO.Directory.CreateDirectory(Application.persistentDataPath + folderName);
	}

	//Methods that wrap around the bulk screenshot thing
	public void StartCapture()
	{
		// Started by name, so renaming the coroutine breaks this string with no compile error.
		StartCoroutine("doStuffOverTIme");
	}

	IEnumerator doStuffOverTIme()
	{
		displayMesh.SetActive(false);

		//depending on inputs 
		ScreenShotsToTake = charactersToShoot.Count;
		//shotsPerChar will then loop through the individual shots of each character

		for (int ss = 0; ss < ScreenShotsToTake; ss++)
		{
			//Do count loopings
			for (int sc = 0; sc < ShotsPerChar; sc++)
			{
				TakePicture(ss);
				// Both waits are shorter than a frame, so each one resumes on a later frame. The
				// character is rendered and destroyed before the next copy spawns.
				yield return new WaitForSeconds(0.000001f);
				if (myCharacter != null)
				{
					Destroy(myCharacter);
				}
				yield return new WaitForSeconds(0.00001f);
			}
			// Shows a new line of text after each character's set of shots.
			WorkItGurl();
		}
		displayMesh.SetActive(true);
	}

	//this is the fling effect
	void FlingCharacter()
	{
		Rigidbody flingbody = myCharacter.AddComponent<Rigidbody>();
		CapsuleCollider capCol = myCharacter.AddComponent<CapsuleCollider>();
		capCol.center = new Vector3(0, myCharacter.transform.localScale.y, 0);
		capCol.height = myCharacter.transform.localScale.y * 2;
		flingbody.AddExplosionForce(50.0f, new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), Random.Range(-10, 10)), 50);
	}

	void TakePicture(int index)
	{
		// Integer Random.Range excludes the max, so this picks 0 to Count-1.
		int thisAnimation = Random.Range(0, myAnimations.Count);
		int thisOrientation = Random.Range(0, 360);

		//Character Selection Process
		//index represents the index of the character to use from the charactersToShoot list

		myCharacter = Instantiate(charactersToShoot[index], null);

		//creates the Animator
		myCharacter.GetComponent<Animator>().runtimeAnimatorController = myAnimator;

		AnimationClip clip = myAnimator.animationClips[0];
		myCharacter.GetComponent<Animator>().StartPlayback();

		Debug.Log(clip.name);

		float frame = Random.Range(0.0f, 1.0f);
		Debug.Log(frame);
		// Plays state "taco" on layer 0 at a random normalized time in 0..1, so the controller
		// needs a state with that name.
		myCharacter.GetComponent<Animator>().Play("taco",0,frame);
		
		
		// The height is 4/3 of localScale.y, so a scale of 1.5 gives 2.0.
		yLookAtOffset = new Vector3(0, myCharacter.transform.localScale.y * 2 / 3 *2, 0);

		//We'll rotate the character as well 
		myCharacter.transform.position = transform.position;
		myCharacter.transform.rotation = transform.rotation;

		//Camera Postion calculations
		renderCamParent.transform.position = transform.position + new Vector3(Random.Range(-xOffset, xOffset), yLookAtOffset.y * (1 + Random.Range(-xOffset/2, xOffset/2)), Random.Range(minDistance, maxDistance));

		//Camera Orientation calculations
		lookAtPoint.transform.position = transform.position + yLookAtOffset;


		//Render Settings
		renderCam.targetTexture = rt;
		Texture2D renderResult = new Texture2D(rt.width, rt.height, TextureFormat.RGBA32, false);
		renderCam.Render();
		RenderTexture.active = rt;
		renderResult.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);


		//File Management 
		byte[] byteArray = renderResult.EncodeToPNG();
		Destroy(renderResult);
		// Captures that land on the same minute value overwrite each other.
		string filename = Application.persistentDataPath + folderName + "/Image" + System.DateTime.Now.TimeOfDay.TotalMinutes.ToString() + ".png";

		System.IO.File.WriteAllBytes(filename, byteArray);
	}

	void WorkItGurl()
	{
		// The upper bound is exclusive, so every index is valid.
		int index = Random.Range(0, workItTexts.Length);
		workItText.text = workItTexts[index];
	}
}
