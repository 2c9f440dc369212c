/*
 * Runs the pre-match intro. It spawns two entering batsmen with randomized entry clips, orbits an
 * intro camera, follows the striker up close, shows a walk-off batsman, then tears all of it down
 * and hands control back. UpdateBatsmanStatus moves things each frame. Which branch it runs
 * depends on the isBatsmanEntry, isBatsmanExit and isIntro flags, checked in that order, which the
 * other methods set. IntroOpeners or ZoomToBatsmanEntry create Striker and NonStriker, and
 * ShowBattingIntro, StartGameAfterIntro or IntroCompleted destroy them and clear the flags. The
 * intro camera is switched on here only when ARModeSelected is 0.
 */
using UnityEngine;
public partial class GroundController : MonoBehaviour {
	
	/// <summary>
	/// Does anything only when ARModeSelected is 1. It spawns the AR camera and image target
	/// prefabs at the origin, then adjusts scene characters and the bat collider. It expects
	/// Fielders, MainUmpire, SideUmpire and the batsman bone path to exist, because each Find
	/// result is used without a null check.
	/// </summary>
	public virtual void StartAR(){
		if(CONTROLLER.ARModeSelected == 1){
			GameObject ARCam = (GameObject)Resources.Load("ARCamera");
			GameObject ARMarker = (GameObject)Resources.Load("ImageTarget");
			GameObject Mar = (GameObject)Instantiate(ARMarker, new Vector3(0,0,0), Quaternion.identity);
			GameObject CamAR = (GameObject)Instantiate(ARCam,new Vector3(0,0,0), Quaternion.identity);
			
			//Picking FielderObject
			GameObject Fielder = GameObject.Find("Fielders");
			// updateWhenOffscreen makes Unity recompute skinned bounds every frame, so the mesh is
			// not culled on stale bounds when the AR camera views it.
			foreach(SkinnedMeshRenderer child in  Fielder.GetComponentsInChildren(typeof(SkinnedMeshRenderer))){
				child.updateWhenOffscreen = true;
			}
			
			GameObject MainUmpire = GameObject.Find("MainUmpire");
			foreach(SkinnedMeshRenderer child in  MainUmpire.GetComponentsInChildren(typeof(SkinnedMeshRenderer))){
				child.updateWhenOffscreen = true;
			}
			
			GameObject SideUmpire = GameObject.Find("SideUmpire");
			foreach(SkinnedMeshRenderer child in  SideUmpire.GetComponentsInChildren(typeof(SkinnedMeshRenderer))){
				child.updateWhenOffscreen = true;
			}
			
			//Picking BatsCollider
			GameObject BatCollider = GameObject.Find("Batsman/Armature/Bone/hand.r/hip.001/BatCollider");
			// Sets x and z to an absolute 1.5 rather than multiplying, so repeated calls do not
			// keep growing the collider.
			BatCollider.transform.localScale = new Vector3(1.5f, BatCollider.transform.localScale.y, 1.5f);
		}
	}
	
	
	/// <summary>
	/// Spawns both openers from the BatsmanEntry prefab two units apart, facing yaw 90 and textured
	/// for battingTeam, and sets up the orbiting overview shot.
	/// </summary>
	public virtual void IntroOpeners(){
		GameObject ba = (GameObject)Resources.Load("BatsmanEntry");
		Striker = (GameObject)Instantiate(ba);
		Striker.name = "Striker";
		GameObject bat;
	
		//Far Away From the Ground 
		float ArrayCount = 0;
		int randEntryAnim = 0;
		int spawnBetween = 0;
	
		//Position
		Striker.transform.position = new Vector3(-67, 0, -8f);
		Striker.transform.eulerAngles = new Vector3(Striker.transform.eulerAngles.x, 90, Striker.transform.eulerAngles.z);
	
		// The path lookup only works because the instance was renamed to Striker just above, so
		// the rename must come first.
		bat = GameObject.Find("Striker/Armature/batsman");
		bat.renderer.material.mainTexture = (Texture)Resources.Load("Uniform/"+battingTeam+"/rightBatsman");
		
		//Random Animation Between the Batsman Entry Animation 0 - 2
		randEntryAnim = Random.Range(0,3);
	
		//Random Spawn of Animation between its length
		ArrayCount = Striker.animation["Entry"+randEntryAnim].length;
		// Random.Range with float bounds returns a float from 0 to the clip length, and the cast
		// truncates it. A 3.7 s clip therefore starts at a whole second from 0 to 3, so the walk
		// does not always begin at frame zero.
		spawnBetween = (int)Random.Range(0,ArrayCount);
		Striker.animation["Entry"+randEntryAnim].time = spawnBetween;
		
		//Play the Batting Animation
		Striker.animation.Play("Entry"+randEntryAnim);

		NonStriker = (GameObject)Instantiate(ba);
		//Give it a Name
		NonStriker.name = "NonStriker";
		
		//Position
		NonStriker.transform.position = new Vector3(-65, 0, -6f);
		NonStriker.transform.eulerAngles = new Vector3(NonStriker.transform.eulerAngles.x, 90, NonStriker.transform.eulerAngles.z);
		
		bat = GameObject.Find("NonStriker/Armature/batsman");
		bat.renderer.material.mainTexture = (Texture)Resources.Load("Uniform/"+battingTeam+"/rightBatsman");
		
		//Random Animation Between the Batsman Entry Animation
		int randEntryAnimNonStriker = Random.Range(0,3);
		
		// Rerolls until the clip differs from the striker's, so the two batsmen never share an
		// entry clip. For example, if the striker got Entry1, the non-striker ends with Entry0 or
		// Entry2.
		while(randEntryAnimNonStriker == randEntryAnim){
			randEntryAnimNonStriker = Random.Range(0,3);
		}
		
		//Random Spawn of Animation between its length
		ArrayCount = NonStriker.animation["Entry"+randEntryAnimNonStriker].length;
		spawnBetween = (int)Random.Range(0,ArrayCount);
		NonStriker.animation["Entry"+randEntryAnimNonStriker].time = spawnBetween;
		
		//Play the Batting Animation
		NonStriker.animation.Play("Entry"+randEntryAnimNonStriker);
	
		
		// The camera sits 115 units out on the pivot. UpdateBatsmanStatus spins the pivot at 20
		// degrees per second, so one full orbit takes 18 seconds.
		introCameraPivot.transform.eulerAngles = new Vector3(0, 0, 0);
		introCamera.transform.parent = introCameraPivot.transform;
		introCamera.transform.localPosition = new Vector3(115, 80, 0);
		introCamera.transform.localEulerAngles = new Vector3(40, -90, introCamera.transform.localEulerAngles.z);
		introCamera.fieldOfView = 40;
		isIntro = true;
		moveCamera = false;
		
		isBatsmanEntry = false;
		isBatsmanExit = false;
		StrikerOnFocus = false;
		mainCamera.enabled = false;
		closeUpCamera.enabled = false;
		umpireCamera.enabled = false;
		if(CONTROLLER.ARModeSelected == 0)
			introCamera.enabled = true;
		// Hides the gameplay batsman and runner meshes so only the entry models are seen.
		batsmanSkin.renderer.enabled = false;
		runnerSkin.renderer.enabled = false;
	
	}
	
	/// <summary>
	/// Switches to a close shot that rides on Striker. Any walk-off model is removed, and Striker
	/// is rebuilt the same way as in IntroOpeners if it is gone, though NonStriker is not.
	/// </summary>
	public virtual void ZoomToBatsmanEntry(){
		
		isBatsmanEntry = true;
		
		if(batsmanExit != null){
			Destroy(batsmanExit);
			batsmanExit = null;
		}
		//If Batsman Entry is Missing (Somehow)
		if(Striker == null){
			GameObject ba = (GameObject)Resources.Load("BatsmanEntry");
			Striker = (GameObject)Instantiate(ba);
			Striker.name = "Striker";
			GameObject bat;
			
			//Far Away From the Ground 
			float ArrayCount = 0;
			int randEntryAnim = 0;
			int spawnBetween = 0;
		
			//Position
			Striker.transform.position = new Vector3(-67, 0, -8f);
			Striker.transform.eulerAngles = new Vector3(Striker.transform.eulerAngles.x, 90, Striker.transform.eulerAngles.z);
		
			bat = GameObject.Find("Striker/Armature/batsman");
			bat.renderer.material.mainTexture = (Texture)Resources.Load("Uniform/"+battingTeam+"/rightBatsman");
			
			//Random Animation Between the Batsman Entry Animation 0 - 2
			randEntryAnim = Random.Range(0,3);
		
			//Random Spawn of Animation between its length
			ArrayCount = Striker.animation["Entry"+randEntryAnim].length;
			spawnBetween = (int)Random.Range(0,ArrayCount);
			Striker.animation["Entry"+randEntryAnim].time = spawnBetween;
			
			//Play the Batting Animation
			Striker.animation.Play("Entry"+randEntryAnim);
			
		}
		//Focus On Striker
		introCamera.transform.parent = Striker.transform;
		// Parented to Striker, the camera keeps its offset (5, 2, 0) as he walks.
		introCamera.transform.localPosition = new Vector3(5, 2, 0);
		introCamera.transform.localEulerAngles = new Vector3(0, -90, 0);
		EnableFielders(false);
		isIntro = true;
		StrikerOnFocus = true;
		mainCamera.enabled = false;
		if(CONTROLLER.ARModeSelected == 0)
			introCamera.enabled = true;
		closeUpCamera.enabled = false;
	}
	
	/// <summary>
	/// Places a BatsmanExit model at x -50 facing yaw 270, with the camera fixed 4 units off in z
	/// looking at it. The walk-off only animates once isBatsmanEntry is false, since
	/// UpdateBatsmanStatus tests entry first.
	/// </summary>
	public virtual void ZoomToBatsmanExit(){
		moveCamera = false;
		isIntro = true;
		EnableFielders(false);
		mainCamera.enabled = false;
		closeUpCamera.enabled = false;
		rightSideCamera.enabled = false;
		leftSideCamera.enabled = false;
		previewCamera.enabled = false;
		umpireCamera.enabled = false;
		GameObject ba = (GameObject)Resources.Load("BatsmanExit");
		batsmanExit = (GameObject)Instantiate(ba);
		batsmanExit.name = "BatsmanExit";
		GameObject bat;
		
		//Position
		batsmanExit.transform.position = new Vector3(-50, 0, -8f);
		batsmanExit.transform.eulerAngles = new Vector3(batsmanExit.transform.eulerAngles.x, 270, batsmanExit.transform.eulerAngles.z);
		bat = GameObject.Find("BatsmanExit/Armature/Bone");
		bat.renderer.material.mainTexture = (Texture)Resources.Load("Uniform/"+battingTeam+"/rightBatsman");
		
		introCamera.transform.position = new Vector3(-50, 2, -12f);
		introCamera.transform.eulerAngles = new Vector3(0, 0, introCamera.transform.eulerAngles.z);
		introCamera.fieldOfView = 40;
		if(CONTROLLER.ARModeSelected == 0)
			introCamera.enabled = true;
		isBatsmanExit = true;
	}
	
	/// <summary>
	/// Per-frame mover. In entry mode, both batsmen advance +x at 2 units per second. The camera
	/// drifts along its local z while moveCamera is set.
	/// </summary>
	public virtual void UpdateBatsmanStatus(){
		//Entry and Exit
		if(isBatsmanEntry == true){
			Striker.transform.position += new Vector3(Time.deltaTime * 2, 0, 0);
			if(NonStriker != null){
			NonStriker.transform.position += new Vector3(Time.deltaTime * 2, 0, 0);
			}
			if(moveCamera == true)
			introCamera.transform.localPosition += new Vector3(0, 0, Time.deltaTime * 2);
		}
		else if(isBatsmanExit == true){
			// The walk-off model and the camera both move -x at 1.5 units per second, so the
			// framing stays fixed.
			batsmanExit.transform.position -= new Vector3(Time.deltaTime * 1.5f, 0, 0);
			introCamera.transform.position = introCamera.transform.position - new Vector3(Time.deltaTime * 1.5f, 0, 0);
		}
		//Intro
		else if(isIntro == true){
			introCameraPivot.transform.Rotate(Vector3.up * Time.deltaTime * 20,Space.World);
			if(Striker != null)
			Striker.transform.position += new Vector3(Time.deltaTime * 2, 0, 0);
			if(NonStriker != null)
			NonStriker.transform.position += new Vector3(Time.deltaTime * 2, 0, 0);
		}
	}
	
	/// <summary>
	/// Like StartGameAfterIntro, but it also sets playIntro, keeps introCamera on outside AR, and
	/// parks the close-up camera at (0, 2, 14). Detaching matters because Destroy takes children
	/// with the parent, and the camera may still be a child of Striker.
	/// </summary>
	public virtual void ShowBattingIntro(){
		// As in IntroCompleted, the camera is detached before the batsmen are destroyed.
		introCamera.transform.parent = null;
		playIntro = true;
		mainCamera.enabled = false;
		if(CONTROLLER.ARModeSelected == 0)
			introCamera.enabled = true;
		closeUpCamera.enabled = false;
		EnableFielders(true);
		closeUpCamera.transform.parent = null;
		closeUpCamera.transform.position = new Vector3(0, 2, 14);
		closeUpCamera.transform.eulerAngles = new Vector3(10, 0, 0);
		isBatsmanEntry = false;
		isBatsmanExit = false;
		
		
		if(batsmanExit != null){
			Destroy(batsmanExit);
			batsmanExit = null;
		}
		if(NonStriker != null){
			Destroy(NonStriker);
			NonStriker = null;
		}
		if(Striker != null){
			Destroy(Striker);
			Striker = null;
		}
		isIntro = false;
	}
	
	/// <summary>
	/// Stops the camera drift in UpdateBatsmanStatus's entry branch.
	/// </summary>
	public virtual void FocusToNonStriker(){
		moveCamera = false;
	}

	/// <summary>
	/// Starts the camera drift in UpdateBatsmanStatus's entry branch.
	/// </summary>
	public virtual void RotateToNonStriker(){
		moveCamera = true;
	}

	/// <summary>
	/// Tears down intro models and flags but leaves every camera's enabled state as it was.
	/// </summary>
	public virtual void StartGameAfterIntro(){
		introCamera.transform.parent = null;
		EnableFielders(true);
		isBatsmanEntry = false;
		isBatsmanExit = false;
		if(batsmanExit != null){
			Destroy(batsmanExit);
			batsmanExit = null;
		}
		if(NonStriker != null){
			Destroy(NonStriker);
			NonStriker = null;
		}
		if(Striker != null){
			Destroy(Striker);
			Striker = null;
		}
		isIntro = false;
	}
	
	/// <summary>
	/// Full teardown, then SkipIntro, then a switch from the intro camera to the main camera. The
	/// main camera is switched on only when ARModeSelected is 0.
	/// </summary>
	public virtual void IntroCompleted(){
		introCamera.transform.parent = null;
		isIntro = false;
		isBatsmanEntry = false;
		isBatsmanExit = false;
		
		if(batsmanExit != null){
			Destroy(batsmanExit);
			batsmanExit = null;
		}
		if(NonStriker != null){
			Destroy(NonStriker);
			NonStriker = null;
		}
		if(Striker != null){
			Destroy(Striker);
			Striker = null;
		}
		
		SkipIntro();
		introCamera.enabled = false;
		if(CONTROLLER.ARModeSelected == 0)
			mainCamera.enabled = true;
		EnableFielders(true);
	}
	
	/// <summary>
	/// Null entries in fielder are skipped. batsmanSkin is turned on whatever b is, so even the
	/// EnableFielders(false) calls make the gameplay batsman visible again. runnerSkin follows b.
	/// </summary>
	void EnableFielders(bool b){
		for (int i = 0; i < fielder.length; i++) {
			if (fielder[i] != null){
				//Fielders
				(fielder[i] as GameObject).SetActiveRecursively(b);
			}
		}
		//Batsman Skin
		batsmanSkin.renderer.enabled = true;
		//Runner Skin
		runnerSkin.renderer.enabled = b;
	}

}
