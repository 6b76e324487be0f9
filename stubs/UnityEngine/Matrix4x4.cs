// Stand-in for UnityEngine.Matrix4x4 (the engine is not rebuilt): real 4x4 transform math for the game's scripts.
namespace UnityEngine
{
    /// <summary>A 4x4 matrix; mRC is the element in row R, column C. Points are column vectors (M * p).</summary>
    public struct Matrix4x4
    {
        public float m00, m01, m02, m03;
        public float m10, m11, m12, m13;
        public float m20, m21, m22, m23;
        public float m30, m31, m32, m33;

        public static Matrix4x4 identity
        {
            get
            {
                Matrix4x4 m = new Matrix4x4();
                m.m00 = 1f;
                m.m11 = 1f;
                m.m22 = 1f;
                m.m33 = 1f;
                return m;
            }
        }

        /// <summary>Translation * rotation * scale: scales, then rotates, then moves a point.</summary>
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
            float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2;
            float xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
            float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
            Matrix4x4 m = new Matrix4x4();
            m.m00 = (1f - (yy + zz)) * s.x;
            m.m01 = (xy - wz) * s.y;
            m.m02 = (xz + wy) * s.z;
            m.m03 = pos.x;
            m.m10 = (xy + wz) * s.x;
            m.m11 = (1f - (xx + zz)) * s.y;
            m.m12 = (yz - wx) * s.z;
            m.m13 = pos.y;
            m.m20 = (xz - wy) * s.x;
            m.m21 = (yz + wx) * s.y;
            m.m22 = (1f - (xx + yy)) * s.z;
            m.m23 = pos.z;
            m.m33 = 1f;
            return m;
        }

        /// <summary>The inverse matrix; all zeros when the matrix is singular.</summary>
        public Matrix4x4 inverse
        {
            get
            {
                double a00 = m00, a01 = m01, a02 = m02, a03 = m03;
                double a10 = m10, a11 = m11, a12 = m12, a13 = m13;
                double a20 = m20, a21 = m21, a22 = m22, a23 = m23;
                double a30 = m30, a31 = m31, a32 = m32, a33 = m33;

                double b00 = a00 * a11 - a01 * a10;
                double b01 = a00 * a12 - a02 * a10;
                double b02 = a00 * a13 - a03 * a10;
                double b03 = a01 * a12 - a02 * a11;
                double b04 = a01 * a13 - a03 * a11;
                double b05 = a02 * a13 - a03 * a12;
                double b06 = a20 * a31 - a21 * a30;
                double b07 = a20 * a32 - a22 * a30;
                double b08 = a20 * a33 - a23 * a30;
                double b09 = a21 * a32 - a22 * a31;
                double b10 = a21 * a33 - a23 * a31;
                double b11 = a22 * a33 - a23 * a32;

                double det = b00 * b11 - b01 * b10 + b02 * b09 + b03 * b08 - b04 * b07 + b05 * b06;
                Matrix4x4 r = new Matrix4x4();
                if (det == 0.0)
                {
                    return r;
                }
                double inv = 1.0 / det;
                r.m00 = (float)((a11 * b11 - a12 * b10 + a13 * b09) * inv);
                r.m01 = (float)((-a01 * b11 + a02 * b10 - a03 * b09) * inv);
                r.m02 = (float)((a31 * b05 - a32 * b04 + a33 * b03) * inv);
                r.m03 = (float)((-a21 * b05 + a22 * b04 - a23 * b03) * inv);
                r.m10 = (float)((-a10 * b11 + a12 * b08 - a13 * b07) * inv);
                r.m11 = (float)((a00 * b11 - a02 * b08 + a03 * b07) * inv);
                r.m12 = (float)((-a30 * b05 + a32 * b02 - a33 * b01) * inv);
                r.m13 = (float)((a20 * b05 - a22 * b02 + a23 * b01) * inv);
                r.m20 = (float)((a10 * b10 - a11 * b08 + a13 * b06) * inv);
                r.m21 = (float)((-a00 * b10 + a01 * b08 - a03 * b06) * inv);
                r.m22 = (float)((a30 * b04 - a31 * b02 + a33 * b00) * inv);
                r.m23 = (float)((-a20 * b04 + a21 * b02 - a23 * b00) * inv);
                r.m30 = (float)((-a10 * b09 + a11 * b07 - a12 * b06) * inv);
                r.m31 = (float)((a00 * b09 - a01 * b07 + a02 * b06) * inv);
                r.m32 = (float)((-a30 * b03 + a31 * b01 - a32 * b00) * inv);
                r.m33 = (float)((a20 * b03 - a21 * b01 + a22 * b00) * inv);
                return r;
            }
        }

        /// <summary>Transforms a point, including the projective divide.</summary>
        public Vector3 MultiplyPoint(Vector3 p)
        {
            float w = m30 * p.x + m31 * p.y + m32 * p.z + m33;
            Vector3 v = MultiplyPoint3x4(p);
            // When w is 0 this stub returns the point undivided, unlike Unity, which divides by w
            // anyway and so gives infinite or NaN components.
            return w == 0f ? v : v / w;
        }

        /// <summary>Transforms a point by the affine part only (rotation, scale, translation).</summary>
        public Vector3 MultiplyPoint3x4(Vector3 p)
        {
            return new Vector3(
                m00 * p.x + m01 * p.y + m02 * p.z + m03,
                m10 * p.x + m11 * p.y + m12 * p.z + m13,
                m20 * p.x + m21 * p.y + m22 * p.z + m23);
        }

        /// <summary>Transforms a direction (no translation).</summary>
        public Vector3 MultiplyVector(Vector3 v)
        {
            return new Vector3(
                m00 * v.x + m01 * v.y + m02 * v.z,
                m10 * v.x + m11 * v.y + m12 * v.z,
                m20 * v.x + m21 * v.y + m22 * v.z);
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            Matrix4x4 r = new Matrix4x4();
            r.m00 = a.m00 * b.m00 + a.m01 * b.m10 + a.m02 * b.m20 + a.m03 * b.m30;
            r.m01 = a.m00 * b.m01 + a.m01 * b.m11 + a.m02 * b.m21 + a.m03 * b.m31;
            r.m02 = a.m00 * b.m02 + a.m01 * b.m12 + a.m02 * b.m22 + a.m03 * b.m32;
            r.m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m02 * b.m23 + a.m03 * b.m33;
            r.m10 = a.m10 * b.m00 + a.m11 * b.m10 + a.m12 * b.m20 + a.m13 * b.m30;
            r.m11 = a.m10 * b.m01 + a.m11 * b.m11 + a.m12 * b.m21 + a.m13 * b.m31;
            r.m12 = a.m10 * b.m02 + a.m11 * b.m12 + a.m12 * b.m22 + a.m13 * b.m32;
            r.m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m12 * b.m23 + a.m13 * b.m33;
            r.m20 = a.m20 * b.m00 + a.m21 * b.m10 + a.m22 * b.m20 + a.m23 * b.m30;
            r.m21 = a.m20 * b.m01 + a.m21 * b.m11 + a.m22 * b.m21 + a.m23 * b.m31;
            r.m22 = a.m20 * b.m02 + a.m21 * b.m12 + a.m22 * b.m22 + a.m23 * b.m32;
            r.m23 = a.m20 * b.m03 + a.m21 * b.m13 + a.m22 * b.m23 + a.m23 * b.m33;
            r.m30 = a.m30 * b.m00 + a.m31 * b.m10 + a.m32 * b.m20 + a.m33 * b.m30;
            r.m31 = a.m30 * b.m01 + a.m31 * b.m11 + a.m32 * b.m21 + a.m33 * b.m31;
            r.m32 = a.m30 * b.m02 + a.m31 * b.m12 + a.m32 * b.m22 + a.m33 * b.m32;
            r.m33 = a.m30 * b.m03 + a.m31 * b.m13 + a.m32 * b.m23 + a.m33 * b.m33;
            return r;
        }
    }
}
