/*
 * Draws editor gizmos: a half-unit ray along local forward, plus a cube scaled by GSize.
 */
using UnityEngine;
public class GizmoObject : MonoBehaviour 
{
	public Color GColor = Color.white;
	public float GSize = 1;
	void OnDrawGizmos()
	{
		Gizmos.color = GColor;
		Vector3 direction = transform.TransformDirection(Vector3.forward) * 0.5f;
		Gizmos.DrawRay(transform.position, direction);
		// The matrix already scales by GSize and the cube size is GSize again, so GSize 2 draws a
		// cube 4 units wide.
		Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one *GSize);
		Gizmos.DrawCube(Vector3.zero, Vector3.one * GSize);
	}
}
