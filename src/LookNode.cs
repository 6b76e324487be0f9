/*
 * Edit-mode gizmos for a look node. A translucent sphere with its local axes is always drawn; when
 * the node is selected, lines to the limits of its view cone from LookConstraints are added.
 * LookConstraints stores four limit angles and a line length, with properties that clamp values
 * assigned through them.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class LookNode : MonoBehaviour
{
    [System.Serializable()]
    public class LookConstraints
    {
        /// <summary>
        /// Defaults are 70 degrees left and right and 30 up and down. The getters return the fields
        /// as stored, so only assignments through the setters are clamped.
        /// </summary>
        [SerializeField()]
        private float m_left = 70, m_right = 70, m_up = 30, m_down = 30;

        [SerializeField()]
        private float m_lineLength = 10;

        public readonly float maxAngle = 179;

        public float DownAngle
        {
            get
            {
                return m_down;
            }
            set
            {
                // Angle setters clamp into 0 to maxAngle, so 200 is stored as 179 and -5 as 0.
                m_down = Mathf.Clamp(value, 0, maxAngle);
            }
        }

        public float LeftAngle
        {
            get
            {
                return m_left;
            }
            set
            {
                m_left = Mathf.Clamp(value, 0, maxAngle);
            }
        }

        public float LineLength
        {
            get
            {
                return m_lineLength;
            }
            set
            {
                // Line length never drops below 0.01 through this setter.
                m_lineLength = Mathf.Max(0.01f, value);
            }
        }

        public float RightAngle
        {
            get
            {
                return m_right;
            }
            set
            {
                m_right = Mathf.Clamp(value, 0, maxAngle);
            }
        }

        public float UpAngle
        {
            get
            {
                return m_up;
            }
            set
            {
                m_up = Mathf.Clamp(value, 0, maxAngle);
            }
        }
    };

    public LookConstraints lookConstraints;

    void DrawGizmo(Color c)
    {
        // c is a copy, so lowering its alpha to 0.5 leaves the caller's colour unchanged.
        c.a = 0.5f;

        // The matrix moves the origin to the node without its rotation. The unit sphere and the
        // three axis lines, each one unit long, are therefore drawn from the node's position.
        Gizmos.matrix = Matrix4x4.TRS(transform.position, Quaternion.identity, Vector3.one);
        Gizmos.color = c;
        Gizmos.DrawSphere(Vector3.zero, 1);

        Gizmos.color = Color.red;
        Gizmos.DrawLine(Vector3.zero, transform.right);

        Gizmos.color = Color.green;
        Gizmos.DrawLine(Vector3.zero, transform.up);

        Gizmos.color = Color.blue;
        Gizmos.DrawLine(Vector3.zero, transform.forward);

        // Resetting the matrix lets DrawViewConstraintsGizmo draw in world coordinates.
        Gizmos.matrix = Matrix4x4.identity;
        Gizmos.color = c;
    }


    void DrawViewConstraintsGizmo()
    {
        float lineLength = lookConstraints.LineLength;

        Transform t = transform;
        Vector3 position = t.position;
        Vector3 forward = lineLength * t.forward;
        Vector3 target = position + forward;

        // Pitch limits rotate about the right axis, -UpAngle for the up line and DownAngle for the
        // down line. Yaw limits rotate about the up axis, -LeftAngle and RightAngle. Each target
        // variable below takes the rotation matching its own name.
        Quaternion leftLimitRot = Quaternion.AngleAxis(-lookConstraints.UpAngle, t.right);
        Quaternion downLimitRot = Quaternion.AngleAxis(lookConstraints.DownAngle, t.right);
        Quaternion upLimitRot = Quaternion.AngleAxis(-lookConstraints.LeftAngle, t.up);
        Quaternion rightLimitRot = Quaternion.AngleAxis(lookConstraints.RightAngle, t.up);

        // Each limit target is position plus forward passed through MathUtils.TransformVector with
        // its rotation. Each target gets a line from the forward tip and one from the node.
        Vector3 upLimitTarget = position + MathUtils.TransformVector(leftLimitRot, forward);
        Vector3 downLimitTarget = position + MathUtils.TransformVector(downLimitRot, forward);
        Vector3 leftLimitTarget = position + MathUtils.TransformVector(upLimitRot, forward);
        Vector3 rightLimitTarget = position + MathUtils.TransformVector(rightLimitRot, forward);

        Gizmos.color = Color.green;
        Gizmos.DrawLine(target, upLimitTarget);
        Gizmos.DrawLine(position, upLimitTarget);

        Gizmos.color = Color.yellow;
        Gizmos.DrawLine(target, downLimitTarget);
        Gizmos.DrawLine(position, downLimitTarget);

        Gizmos.color = new Color(1f, .5f, .25f, 1f);
        Gizmos.DrawLine(target, leftLimitTarget);
        Gizmos.DrawLine(position, leftLimitTarget);

        Gizmos.color = Color.red;
        Gizmos.DrawLine(target, rightLimitTarget);
        Gizmos.DrawLine(position, rightLimitTarget);

        Gizmos.color = Color.blue;
        Gizmos.DrawLine(position, target);
    }
    
    void OnDrawGizmos()
    {
        DrawGizmo(Color.green);
    }

    /// <summary>
    /// When the node is selected, the sphere is redrawn yellow and the constraint lines are added.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        DrawGizmo(Color.yellow);
        DrawViewConstraintsGizmo();
    }
}
