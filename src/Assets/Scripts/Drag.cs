using UnityEngine;

// While the player drags the object, it follows the pointer and keeps its depth.
public class Drag : MonoBehaviour {

	void OnMouseDrag () {
		Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		transform.position = new Vector3 (point.x, point.y, transform.position.z);
	}
}
