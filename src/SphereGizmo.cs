/*
 * Draws a wire sphere of the chosen color and radius at the object's position.
 */
using UnityEngine;

public class SphereGizmo : MonoBehaviour {

	public Color m_gizmoColor = Color.red;
	public float m_gizmoRadius = 2f;

	void OnDrawGizmos() {
		Gizmos.color = m_gizmoColor;
		Gizmos.DrawWireSphere(this.transform.position + new Vector3(0,0,0), m_gizmoRadius );
	}

}
