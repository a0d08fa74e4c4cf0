/*
 * Turns a camera-like transform from touch drags and ignores touches in a narrow strip at the left
 * screen edge. Update follows one touch by its index and turns its movement into accumulated yaw
 * and pitch. The angles are clamped and applied relative to the rotation captured at start. With
 * root set, this transform gets only yaw and root only pitch; otherwise this transform takes both.
 * Input is skipped while GameController's canTouch is false, and Stun adds a vertical kick that
 * decays over later frames.
 */
using UnityEngine;

/// <summary>
/// MouseLooking rotates the transform based on touch drags on the right part of the screen.
/// Minimum and Maximum values can be used to constrain the possible rotation
/// </summary>
[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLooking : MonoBehaviour
{

				/// <summary>
				/// sensitivityY is overwritten with this value every frame, so this one value sets
				/// both axes.
				/// </summary>
				public float sensitivityX = 1F;
				public float sensitivityY = 1F;

				public float minimumX = -360F;
				public float maximumX = 360F;

				public float minimumY = -60F;
				public float maximumY = 60F;
				private float rotationX;
				private float rotationY;
				private float rotationXtemp;
				private float rotationYtemp;
				private Quaternion originalRotation;
				private float stunY = 0f;
				public float delayMouse = 1f;
				private Vector2 controllerPositionTemp;
				private Vector2 controllerPositionNext;
				public Texture2D tex;
				Rect bounds;
				int width;
				private int index = -1;
				public int dir = 1;
				public Transform root;

				void Awake ()
				{
				}

				void Start ()
				{
								if (GetComponent<Rigidbody>()) {
												GetComponent<Rigidbody>().freezeRotation = true;
								}
								originalRotation = transform.localRotation;
								// Captured again after 2 seconds, so any rotation applied in the
								// first moments becomes the baseline.
								Invoke ("SetOriginalRot", 2f);
				}

				void SetOriginalRot ()
				{
								originalRotation = transform.localRotation;

				}

				void Update ()
				{
								// Reading Instance creates a GameController if none exists, and
								// clearing index makes the next touch start tracking afresh.
								if(!Singleton<GameController>.Instance.canTouch){
												index = -1;
												return;
								}
								if (Input.touchCount <= 0) {
												index = -1;
								}
								sensitivityY = sensitivityX;
								// stunY loses a twentieth of itself per frame: 10 becomes 9.5,
								// then 9.025.
								stunY += (0 - stunY) / 20;
								for (int i = 0; i < Input.touchCount; i++) {
												Touch t = Input.touches [i];
												// Screen.width / 2 is integer division; on a
												// 1200-pixel screen the boundary is 600 - 500 = 100
												// pixels, and touches left of it do nothing.
												if (t.position.x < (Screen.width / 2) - (Screen.width / 2.4f)) {
																if (t.phase == TouchPhase.Began) {
				
																} else if (t.phase == TouchPhase.Moved) {
				
																}
												} else {
																if (t.phase == TouchPhase.Began) {
																				// Y is flipped to a top-left origin, and both
																				// reference points are anchored so the first move
																				// produces no jump.
																				controllerPositionNext = new Vector2 (t.position.x, Screen.height - t.position.y);
																				controllerPositionTemp = controllerPositionNext;
																				index = i;
																} else {
																				if (index == i) {				
																								controllerPositionNext = new Vector2 (t.position.x, Screen.height - t.position.y);
																								Vector2 tempVect = controllerPositionNext - controllerPositionTemp;
																								rotationX = rotationXtemp + tempVect.x * sensitivityX;
																								rotationY = rotationYtemp - dir * tempVect.y * sensitivityY;
																								// The reference trails the finger by 30% per frame
																								// while rotationXtemp holds the last angle, so
																								// movement keeps adding: a sudden 100-pixel move
																								// adds 100, 70, 49 and so on, about 333 times
																								// sensitivityX in all.
																								controllerPositionTemp = Vector2.Lerp (controllerPositionTemp, controllerPositionNext, 0.3f);
																								if (t.phase == TouchPhase.Ended) {
																												// When the tracked finger lifts, tracking moves to
																												// the remaining finger at its current position and
																												// the frame ends without applying rotation.
																												if (Input.touchCount == 2 && index == 0) {
																																controllerPositionNext = new Vector2 (Input.touches [1].position.x, Screen.height - Input.touches [1].position.y);
																																controllerPositionTemp = controllerPositionNext;
																																index = 0;
																																return;
																												} else if (Input.touchCount == 1) {
																																controllerPositionNext = new Vector2 (Input.touches [0].position.x, Screen.height - Input.touches [0].position.y);
																																controllerPositionTemp = controllerPositionNext;				
																																index = 0;
																																return;
																												}
																								}
																								break;
																				}
																}
												}
								}
				
								// A lone finger that is not already index 0 is adopted at its
								// current position, so reindexed touches cause no jump.
								if (Input.touchCount == 1 && index != 0) {
												controllerPositionNext = new Vector2 (Input.touches [0].position.x, Screen.height - Input.touches [0].position.y);
												controllerPositionTemp = controllerPositionNext;
												index = 0;
								}

								// A full turn in either direction resets yaw to zero, which is the
								// same orientation.
								if (rotationX >= 360f) {
												rotationX = 0;
												rotationXtemp = 0f;
								}

								if (rotationX <= -360f) {
												rotationX = 0;
												rotationXtemp = 0f;
								}

								// ClampAngle folds one turn back before clamping, so -370 becomes
								// -10, and pitch is held between minimumY and maximumY.
								rotationX = ClampAngle (rotationX, minimumX, maximumX);
								rotationY = ClampAngle (rotationY, minimumY, maximumY);
								Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
								Quaternion yQuaternion = Quaternion.AngleAxis (rotationY + stunY, Vector3.left);

								if (root != null) {
												transform.localRotation = originalRotation *
			             xQuaternion;
												// Zeroing x and z leaves only yaw on this transform,
												// while root below keeps only pitch.
												transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y, 0);
				
				
												root.localRotation = originalRotation *
			             yQuaternion;
												root.localEulerAngles = new Vector3 (root.localEulerAngles.x, 0, 0);
								} else {
												transform.localRotation = originalRotation *
			             xQuaternion *
			             yQuaternion;
												transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, 0);
								}
								rotationXtemp = rotationX;
								rotationYtemp = rotationY;
				}

				void Stun (float val)
				{
								stunY = val;
				}


				static float ClampAngle (float angle, float min, float max)
				{
								if (angle < -360F)
												angle += 360F;
								if (angle > 360F)
												angle -= 360F;
								return Mathf.Clamp (angle, min, max);
				}
}
