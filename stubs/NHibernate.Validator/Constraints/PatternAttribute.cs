// A stand-in for the NHibernate.Validator library, which no package registry here serves. It holds
// only the members that src/NHibernateValidator/Constraints.cs uses.
using System;
using System.Text.RegularExpressions;

namespace NHibernate.Validator.Constraints
{
    /// <summary>
    /// The value must match a regular expression.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class PatternAttribute : Attribute
    {
        /// <summary>
        /// Sets the pattern, its options and the message.
        /// </summary>
        public PatternAttribute(string regex, RegexOptions flags, string message)
        {
            if (regex == null)
            {
                throw new ArgumentNullException("regex");
            }
            Regex = regex;
            Flags = flags;
            Message = message;
        }

        /// <summary>
        /// The regular expression the value must match.
        /// </summary>
        public string Regex { get; private set; }

        /// <summary>
        /// Options of the regular expression.
        /// </summary>
        public RegexOptions Flags { get; private set; }

        /// <summary>
        /// Message shown when the rule is broken.
        /// </summary>
        public string Message { get; set; }
    }
}
