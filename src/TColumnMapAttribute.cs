/*
 * Attribute for properties that sets a column name and ordinal, and flags a column as model-only,
 * identity or timestamp.
 */
using System;

namespace TData
{
    [AttributeUsage(AttributeTargets.Property)]
    public class TColumnMapAttribute : Attribute
    {
        public TColumnMapAttribute()
        {
            // Ordinal defaults to Int32.MinValue rather than zero when it is not assigned.
            this.Ordinal = Int32.MinValue;
        }
        public string Name { get; set; }
        public Int32 Ordinal { get; set; }
        public bool ModelOnly { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsTimestamp { get; set; }
    }
}
