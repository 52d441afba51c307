using UnityEngine;

/// <summary>
/// Draws a solid editor cube at the object's pose in GColor.
/// </summary>
public class GizmoObject : MonoBehaviour {

	public Color GColor = Color.white;
	public float GSize = 1;
	
	void OnDrawGizmos() {
		
		// The matrix scales by GSize, so a unit cube in it has an edge of GSize.
		Matrix4x4 rotationMatrix = Matrix4x4.TRS (transform.position, transform.rotation, Vector3.one * GSize);
		Gizmos.matrix = rotationMatrix;
		Gizmos.color = GColor;

			
		Gizmos.DrawCube (Vector3.zero, Vector3.one);
	}
	
}
