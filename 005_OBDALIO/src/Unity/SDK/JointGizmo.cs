/*
 * Draws editor gizmos for a joint hierarchy: a wire sphere at the joint and lines from four points
 * on it to each child, colored by whether the object's name ends in "_r" or "_l". Size and colors
 * are read from a root JointGizmo, which OnDrawGizmos finds before drawing.
 */
using UnityEngine;
namespace OBDALIO.Unity.SDK {
    public class JointGizmo : MonoBehaviour {

	public float Size = 0.001f;

	public Color Color = Color.white;
	public Color LeftColor = Color.red;
	public Color RightColor = Color.blue;

	JointGizmo _root;

	void OnDrawGizmosSelected() {
	    DrawGizmos(Color.green); // Highlight color when selected.
	}

	void DrawGizmos(Color color) {
	    // _root is set only in OnDrawGizmos, so the selected highlight draws nothing until that
	    // has run once.
	    if (!enabled || !_root) {
		return;
	    }

	    Color _color = Gizmos.color;
	    Matrix4x4 _matrix = Gizmos.matrix;

	    float size = _root.Size;
	    Gizmos.color = color;
	    // Drawing in the joint's local space lets each child's localPosition serve directly as a
	    // line endpoint.
	    Gizmos.matrix = transform.localToWorldMatrix;
	    Gizmos.DrawWireSphere(Vector3.zero, size);

	    for (int i = 0; i < transform.childCount; i++) {
		var child = transform.GetChild(i).localPosition;
		Gizmos.DrawLine(Vector3.left * size, child);
		Gizmos.DrawLine(-Vector3.left * size, child);
		Gizmos.DrawLine(Vector3.forward * size, child);
		Gizmos.DrawLine(-Vector3.forward * size, child);
	    }

	    Gizmos.color = _color;
	    Gizmos.matrix = _matrix;
	}

	public void OnDrawGizmos() {
	    if (!enabled) {
		return;
	    }

	    if (!_root) {
		_root = transform.GetComponent<JointGizmo>();
		while (_root.transform.parent && _root.transform.parent.GetComponent<JointGizmo>()) {
		    _root = _root.transform.parent.GetComponent<JointGizmo>();
		}
	    }

	    // This replaces the parent walk above with the first JointGizmo found under the top of the
	    // hierarchy.
	    _root = transform.root.GetComponentInChildren<JointGizmo>();
	    if (name.ToLower().EndsWith("_r")) {
		DrawGizmos(_root.RightColor);
	    }
	    else if (name.ToLower().EndsWith("_l")) {
		DrawGizmos(_root.LeftColor);
	    }
	    else {
		DrawGizmos(_root.Color);
	    }
	}
    }
}
