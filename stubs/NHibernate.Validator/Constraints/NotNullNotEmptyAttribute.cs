// A stand-in for the NHibernate.Validator library, which no package registry here serves. It holds
// only the members that src/NHibernateValidator/Constraints.cs uses.
using System;

namespace NHibernate.Validator.Constraints
{
    /// <summary>
    /// The value must be neither null nor empty.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class NotNullNotEmptyAttribute : Attribute
    {
        /// <summary>
        /// Message shown when the rule is broken.
        /// </summary>
        public string Message { get; set; }
    }
}
