using UnityEngine;

namespace com.avalon.utils {
    public class BezierUtils  {
        /// <summary>
        /// A quadratic Bezier with one control point: at t=0.5 it returns
        /// 0.25*p0 + 0.5*p1 + 0.25*p2.
        /// </summary>
        private static Vector3 CalculateQuadraticBezierPoint (float t, Vector3 p0, Vector3 p1, Vector3 p2) {
            var u = 1 - t;
            var tt = t*t;
            return u*u*p0 + 2 * u * t * p1 + tt * p2;
        }

        /// <summary>
        /// Samples start at t=1/segmentNum, so the path excludes the start point and ends exactly
        /// at endPoint; with 20 segments the first point is at t=0.05.
        /// </summary>
        public static Vector3[] GetBeizerList (Vector3 startPoint, Vector3 controlPoint, Vector3 endPoint, int segmentNum) {
            Vector3[] path = new Vector3[segmentNum];
            for (int i = 1; i <= segmentNum; i++) {
                path[i-1] = CalculateQuadraticBezierPoint(i / (float)segmentNum, startPoint, controlPoint, endPoint);
            }
            return path;
        }

    }
}
