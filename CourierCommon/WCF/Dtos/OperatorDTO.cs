using System;

namespace Garnebex.Courier.Common.CourierCommon.WCF.Dtos
{
    /// <summary>
    /// The person who works under a token.
    /// </summary>
    [Serializable]
    public class OperatorDTO
    {
        /// <summary>
        /// Creates the operator; id is null when the token has no person.
        /// </summary>
        public OperatorDTO(long? id, string firstName, string middleName, string lastName)
        {
            Id = id;
            FirstName = firstName;
            MiddleName = middleName;
            LastName = lastName;
        }

        /// <summary>
        /// ID of the person, or null when there is none.
        /// </summary>
        public long? Id { get; private set; }

        /// <summary>
        /// First name.
        /// </summary>
        public string FirstName { get; private set; }

        /// <summary>
        /// Middle name.
        /// </summary>
        public string MiddleName { get; private set; }

        /// <summary>
        /// Last name.
        /// </summary>
        public string LastName { get; private set; }
    }
}
