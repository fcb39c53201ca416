// A stand-in for the NHibernate.Validator library, which no package registry here serves. It holds
// only the members that src/NHibernateValidator/Constraints.cs uses.
using System;

namespace NHibernate.Validator.Constraints
{
    /// <summary>
    /// The length of the value must not exceed <see cref="Max"/>.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class LengthAttribute : Attribute
    {
        /// <summary>
        /// Creates the rule with no limit; set <see cref="Max"/> to impose one.
        /// </summary>
        public LengthAttribute()
        {
            Max = int.MaxValue;
        }

        /// <summary>
        /// Greatest allowed length.
        /// </summary>
        public int Max { get; set; }

        /// <summary>
        /// Message shown when the rule is broken.
        /// </summary>
        public string Message { get; set; }
    }
}
