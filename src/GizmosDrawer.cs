/*
 * Draws editor-only markers at this object's position through Unity's gizmo callback: a solid
 * sphere, an octahedron wireframe, or both, all in one inspector color. Both shapes scale from
 * gizmosSize and are rebuilt from the transform on every scene view repaint, so they follow the
 * object without any stored state.
 */
using UnityEngine;

public class GizmosDrawer : MonoBehaviour
{
    [Header("----------GIZMOS SETUP---------")]
    [Space]
    [SerializeField] private Color gizmosColor;
    [Space]
    [SerializeField] private float gizmosSize;
    [Space]
    [SerializeField] private bool usePrisma;
    [SerializeField] private bool useSphere;

    private void OnDrawGizmos()
    {
        Gizmos.color = gizmosColor;
        if (useSphere == true) { Gizmos.DrawSphere(transform.position, gizmosSize); }
        if (usePrisma == true)
        {
            // Three lines through the center along X, Y and Z, each running from -2*gizmosSize to
            // +2*gizmosSize, so with size 0.5 each is 2 units long; their endpoints are the six
            // tips that the edges below join.
            Gizmos.DrawLine(new Vector3(transform.position.x + gizmosSize * 2, transform.position.y, transform.position.z), new Vector3(transform.position.x - gizmosSize * 2, transform.position.y, transform.position.z));
            Gizmos.DrawLine(new Vector3(transform.position.x, transform.position.y + gizmosSize * 2, transform.position.z), new Vector3(transform.position.x, transform.position.y - gizmosSize * 2, transform.position.z));
            Gizmos.DrawLine(new Vector3(transform.position.x, transform.position.y, transform.position.z + gizmosSize * 2), new Vector3(transform.position.x, transform.position.y, transform.position.z - gizmosSize * 2));

            Gizmos.color = gizmosColor;
            // Four edges joining the X tips to the Y tips, outlining a diamond in the XY plane.
            Gizmos.DrawLine(new Vector3(transform.position.x + gizmosSize * 2, transform.position.y, transform.position.z), new Vector3(transform.position.x, transform.position.y - gizmosSize * 2, transform.position.z));
            Gizmos.DrawLine(new Vector3(transform.position.x + gizmosSize * 2, transform.position.y, transform.position.z), new Vector3(transform.position.x, transform.position.y + gizmosSize * 2, transform.position.z));
            Gizmos.DrawLine(new Vector3(transform.position.x - gizmosSize * 2, transform.position.y, transform.position.z), new Vector3(transform.position.x, transform.position.y - gizmosSize * 2, transform.position.z));
            Gizmos.DrawLine(new Vector3(transform.position.x - gizmosSize * 2, transform.position.y, transform.position.z), new Vector3(transform.position.x, transform.position.y + gizmosSize * 2, transform.position.z));

            // Four edges joining the Z tips to the Y tips, a diamond in the YZ plane.
            Gizmos.DrawLine(new Vector3(transform.position.x, transform.position.y, transform.position.z + gizmosSize * 2), new Vector3(transform.position.x, transform.position.y - gizmosSize * 2, transform.position.z));
            Gizmos.DrawLine(new Vector3(transform.position.x, transform.position.y, transform.position.z + gizmosSize * 2), new Vector3(transform.position.x, transform.position.y + gizmosSize * 2, transform.position.z));
            Gizmos.DrawLine(new Vector3(transform.position.x, transform.position.y, transform.position.z - gizmosSize * 2), new Vector3(transform.position.x, transform.position.y - gizmosSize * 2, transform.position.z));
            Gizmos.DrawLine(new Vector3(transform.position.x, transform.position.y, transform.position.z - gizmosSize * 2), new Vector3(transform.position.x, transform.position.y + gizmosSize * 2, transform.position.z));

            // The last four edges join the X tips to the Z tips, completing all twelve edges of
            // the octahedron.
            Gizmos.DrawLine(new Vector3(transform.position.x + gizmosSize * 2, transform.position.y, transform.position.z), new Vector3(transform.position.x, transform.position.y, transform.position.z + gizmosSize * 2));
            Gizmos.DrawLine(new Vector3(transform.position.x + gizmosSize * 2, transform.position.y, transform.position.z), new Vector3(transform.position.x, transform.position.y, transform.position.z - gizmosSize * 2));
            Gizmos.DrawLine(new Vector3(transform.position.x - gizmosSize * 2, transform.position.y, transform.position.z), new Vector3(transform.position.x, transform.position.y, transform.position.z - gizmosSize * 2));
            Gizmos.DrawLine(new Vector3(transform.position.x - gizmosSize * 2, transform.position.y, transform.position.z), new Vector3(transform.position.x, transform.position.y, transform.position.z + gizmosSize * 2));
        }
    }
}
