namespace Framework.Extensions
{
    using UnityEngine;

    public static class TransformExtensions
    {
        /// <summary>
        /// Depth first over all descendants: a child, then its own children, then the next child.
        /// </summary>
        public static Transform RecursivelyFindChild(this Transform transform, string name)
        {
            foreach (Transform child in transform)
            {
                if (child.name == name)
                {
                    return child;
                }
                var found = child.RecursivelyFindChild(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
