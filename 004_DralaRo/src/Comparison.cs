using System;

namespace DralaRo
{
    /// <summary>
    /// Comparison values result from calling the
    /// <see cref="SortingComparer.Compare"/> method.
    /// </summary>
    public enum Comparison
    {
        /// <summary>
        /// Indicates that the the object preceedes the compared object.
        /// EX: object1 = "abc" and object2 = "xyz" would be true. 
        /// </summary>
        LessThan = -1,

        /// <summary>
        /// Indicates that the the object is equal to compared object.
        /// EX: object1 = "abc" and object2 = "abc" would be true.
        /// </summary>
        Equal = 0,

        /// <summary>
        /// Indicates that the the object exceeds the compared object.
        /// EX: object1 = "xyz" and object2 = "abc" would be true.
        /// </summary>
        GreaterThan = 1,
    }
}
