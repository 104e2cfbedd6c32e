using UnityEngine;

public class RaycastTest : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Shows a one-unit upward line from this object in the editor.
		Debug.DrawRay(transform.position, Vector3.up);
	}
}
