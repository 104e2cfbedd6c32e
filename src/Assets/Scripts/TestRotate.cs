/*
 * Lets the player turn a group of objects a quarter turn by pressing the mouse on one of them. On
 * press, GetClickedObject raycasts from the camera and stores the hit in initHit. GetSlice then
 * uses that hit point to choose an axis and gathers objects with chained RaycastAll calls. While
 * the button is held, Update calls Rotate each frame. On release, Rotate completes the turn to 90
 * degrees and the drag state is reset.
 */
using UnityEngine;
using System.Collections;

public class TestRotate : MonoBehaviour
{
	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Set by GetClickedObject on each press; GetSlice reads its hit point to choose the rotation
	/// axis.
	/// </summary>
	RaycastHit initHit;

	/// <summary>
	/// Degrees turned during the current drag; Rotate caps it at 90 and the release branch resets
	/// it to 0.
	/// </summary>
	float degree;
	string direction;
	bool leftPress;

	GameObject clickedObject = null;
	/// <summary>
	/// Replaced with a new list on every press, so objects gathered by GetSlice never carry over
	/// between drags.
	/// </summary>
	ArrayList slice;

	int counter = 0;

	float xStart, yStart;
	float xPrevious, yPrevious;
	float xPos, yPos;
	float xDiff, yDiff;

	float startTime;

	bool sliceObtained;

	// Use this for initialization
	void Start ()
	{
		degree = 0;
		counter = 0;
		leftPress = false;
		clickedObject = null;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			slice = new ArrayList ();
			sliceObtained = false;

			clickedObject = GetClickedObject();
			leftPress = true;

			if (clickedObject != null) {
				if (!sliceObtained) {
					// Must run after GetClickedObject, because it reads clickedObject and initHit.
					sliceObtained = GetSlice ();
				}

				Debug.Log ("LEFT PRESS " + clickedObject.name + " " + counter++);
				Debug.Log ("Position " + Input.mousePosition);

			}

			xPos = Input.mousePosition.x;
			yPos = Input.mousePosition.y;
			xStart = xPos;
			yStart = yPos;
			startTime = Time.time;
		}

		if (Input.GetMouseButtonUp (0)) {
			if (sliceObtained) {
				// Rotate clamps this to whatever is left, so a drag released at 37 degrees turns a
				// further 53.
				Rotate (90);
			}
			sliceObtained = false;
			clickedObject = null;
			leftPress = false;
			degree = 0;
			Debug.Log ("LEFT UP");
		}

		if (leftPress && clickedObject != null) {
			Debug.DrawRay(clickedObject.transform.position, Vector3.up * 10f, Color.white);

			if (sliceObtained) {
				// Turns at 50 degrees per second while the button is held.
				Rotate (Time.deltaTime * 50);
			}
		}

	}

	bool GetSlice() {
		// Checks z, then y, then x, so a hit point where several coordinates exceed 3.49 takes the
		// first matching branch.
		if (Mathf.Abs (initHit.point.z) > 3.49) {
			Ray tempRay = new Ray (clickedObject.transform.position, Vector3.forward);
			RaycastHit[] tempHits = Physics.RaycastAll (tempRay);

			foreach (RaycastHit hitTemp in tempHits) {
				RaycastHit[] tempHits2 = Physics.RaycastAll (hitTemp.transform.gameObject.transform.position, Vector3.down);
				foreach (RaycastHit hitTemp2 in tempHits2) {
					Debug.Log (hitTemp2.transform.gameObject.name);

					slice.Add (hitTemp2.transform.gameObject);
				}
			}

			direction = "left";
		} else if (Mathf.Abs (initHit.point.y) > 3.49) {
			Ray tempRay = new Ray (clickedObject.transform.position, Vector3.left);
			RaycastHit[] tempHits = Physics.RaycastAll (tempRay);

			foreach (RaycastHit hitTemp in tempHits) {
				RaycastHit[] tempHits2 = Physics.RaycastAll (hitTemp.transform.gameObject.transform.position, Vector3.forward);
				foreach (RaycastHit hitTemp2 in tempHits2) {
					Debug.Log (hitTemp2.transform.gameObject.name);

					slice.Add (hitTemp2.transform.gameObject);
				}
			}

			direction = "up";
		} else if (Mathf.Abs (initHit.point.x) > 3.49) {
			Ray tempRay = new Ray (clickedObject.transform.position, Vector3.left);
			RaycastHit[] tempHits = Physics.RaycastAll (tempRay);

			foreach (RaycastHit hitTemp in tempHits) {

				RaycastHit[] tempHits2 = Physics.RaycastAll (hitTemp.transform.gameObject.transform.position, Vector3.down);
				foreach (RaycastHit hitTemp2 in tempHits2) {
					Debug.Log (hitTemp2.transform.gameObject.name);

					slice.Add (hitTemp2.transform.gameObject);
				}
			}

			direction = "forward";
		}


		// Returns true even when no branch matched; the slice then stays empty and Rotate moves
		// nothing.
		return true;
	}

	void Rotate(float step) {
		// At degree 80 with step 20, step becomes 10 and degree ends at exactly 90.
		if (degree + step > 90) {
			step = 90 - degree;
		}
		degree += step;

		if (direction == "left" && degree <= 90 && degree >= -90) {
			foreach (GameObject sliceA in slice) {
				// Turns around the world origin, not around each object's own centre.
				sliceA.transform.RotateAround (Vector3.zero, Vector3.left, step);
			} 
		} 

		if (direction == "up" && degree <= 90 && degree >= -90) {
			foreach (GameObject sliceA in slice) {
				sliceA.transform.RotateAround (Vector3.zero, Vector3.up, step);
			} 
		} 

		if (direction == "forward" && degree <= 90 && degree >= -90) {
			foreach (GameObject sliceA in slice) {
				sliceA.transform.RotateAround (Vector3.zero, Vector3.forward, step);
			} 
		} 
	}

	GameObject GetClickedObject() {
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		if (Physics.Raycast (ray, out initHit)) {
			Debug.Log ("POINT:" + "\nx: " + initHit.point.x + "\ny: " + initHit.point.y + "\nz: " + initHit.point.z);

			return initHit.transform.gameObject;
		}

		return null;
	}
}
