/*
 * Passes the segment and colour straight to Debug.DrawLine, unchanged.
 */
namespace Framework.Debugging
{
    using UnityEngine;

    public static class Draw
    {
        public static void Line(Vector3 start, Vector3 end, Color color)
        {
            Debug.DrawLine(start, end, color);
        }
    }
}
