/*
 * Turns mouse or touch drags into rotation about the world up axis and vertical movement of this
 * object, with a decaying slide after release. While READMODE is false, Update reads drag input.
 * Setting isTra and isRot, as fuwei does, eases the object's height and rotation back toward
 * target. A double-click calls the Android activity's "intoRead" method and sets READMODE, which
 * turns off drag handling until HomeClick clears it.
 */
using UnityEngine;

public class Drag : MonoBehaviour {
	public Transform target;

	Vector3 StartPosition;
	Vector3 previousPosition;

	float offsetX;
	float offsetY;
	public float finalOffsetX;
	public float finalOffsetY;

	public bool isSlide;

	public GameObject cube;

	public GUISkin customSkin;

	public bool isShow;
	 
	public bool isTra;
	public bool isRot;
	float yVelocity;

	bool isCube = true;

	public bool isTouch;

	public float smoothTime = 0.1F;

	/// <summary>
	/// Static, so HomeClick can read it and set it back to false.
	/// </summary>
	public static bool READMODE = false;
	
	// Use this for initialization
	void Start () {
		cube = GameObject.Find ("Camera");
	}
	
	public void Awake(){
		transform.rotation = Quaternion.identity;
	}

	// Update is called once per frame
	void Update () {

		if (isCube && !READMODE) {

			if (Input.GetMouseButtonDown (0)) {
				StartPosition = Input.mousePosition;
				previousPosition = Input.mousePosition;
			}
			
			if (Input.GetMouseButton (0)) {
				// Horizontal drag is negated and scaled by 10. The object spins around its own
				// position, so it turns in place.
				offsetX = -(Input.mousePosition.x - previousPosition.x) * 10;
				offsetY = Input.mousePosition.y - previousPosition.y;
				previousPosition = Input.mousePosition;
				transform.RotateAround (this.transform.position, Vector3.up, offsetX * Time.deltaTime);
				
				//防止上下超限
				if (!(transform.position.y + offsetY * Time.deltaTime < - 30 || transform.position.y + offsetY*Time.deltaTime > 30)) {
					// The vertical move is applied only if the new height stays within -30 to 30.
					// Otherwise this frame's vertical drag is dropped.
					transform.Translate (offsetY* Time.deltaTime * Vector3.up);
				}

				isTouch = true;
			}
			
			if (Input.GetMouseButtonUp (0)) {
				// Horizontal slide speed comes from the total drag since the press. Vertical slide
				// speed is the last frame's movement doubled.
				finalOffsetX = -(Input.mousePosition.x - StartPosition.x);
				finalOffsetY = (Input.mousePosition.y - previousPosition.y)*2;

				if (isTouch) {
					isSlide = true;
					isTouch = false;
				}
			}
			if (isSlide) {
				
				transform.RotateAround (this.transform.position, Vector3.up, finalOffsetX * Time.deltaTime);
				// Each frame the speed moves 50 toward zero, and snaps to zero once it is within
				// 50. For example, 130 goes to 80, then 30, then 0.
				if (finalOffsetX > 50) {
					finalOffsetX -= 50;
				} else if (finalOffsetX < -50) {
					finalOffsetX += 50;
				} else {
					finalOffsetX = 0;
				}

				if (!(transform.position.y + finalOffsetY * Time.deltaTime < - 30 || transform.position.y + finalOffsetY * Time.deltaTime > 30)) {
					transform.Translate (finalOffsetY * Time.deltaTime * Vector3.up);
					if (finalOffsetY > 20) {
						finalOffsetY -= 20;
					} else if (finalOffsetY < -20) {
						finalOffsetY += 20;
					} else {
						finalOffsetY = 0;
					}
				} else {
					finalOffsetY = 0;
				}

				
				// The slide stops only when both speeds have reached zero.
				isSlide = finalOffsetX != 0 || finalOffsetY != 0;
			}

		}

		if (isTra) {
			if (transform.position.y != 0) {
				// SmoothDamp keeps its velocity in yVelocity between frames. Once the height is
				// within 2 units of zero, the position is set to target and the easing ends.
				float newPosition = Mathf.SmoothDamp (transform.position.y, target.position.y, ref yVelocity, smoothTime);
				transform.position = new Vector3 (transform.position.x, newPosition, transform.position.z);

				if ((transform.position.y < 2 && transform.position.y > 0) || (transform.position.y > - 2 && transform.position.y < 0)) {
					transform.position = Vector3.Lerp (transform.position, target.position, Time.time);
					isTra = false;
				}
			}

		}
		 
		if(isRot){
			if(transform.rotation.y != 0){
				transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, Time.time);
			}else{
				isRot = false;
			}
		}
	}


	void OnGUI(){
		Event e = Event.current;
		if (e.isMouse && e.type == EventType.MouseDown) {
			// Only a double-click switches into read mode.
			if (e.clickCount == 2) {
				using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
					using(AndroidJavaObject jo =  jc.GetStatic<AndroidJavaObject>("currentActivity")){
						jo.Call("intoRead",0); 
						READMODE = true;
					}
				}

				fuwei (1);//复位

			}  

		}

	}

	void fuwei(int val){
		isTra = true;
		isRot = true;
	}

}
