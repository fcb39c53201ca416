/*
 * Lightweight record of an entity's id, name and string identifier, with equality and hashing that
 * depend on the id alone.
 */
using System;

namespace Garnebex.Courier.Common.DomainsLayer.Domains
{
    /// <summary>
    /// Облегчённая версия <see cref="Entity" />, содержащая основные данные объекта.
    /// </summary>
    public class IdentedEntityDto : IEquatable<IdentedEntityDto>
    {
        #region ' Приватные данные '

        private long id;
        private string name;
        private string strIdent;

        #endregion

        public IdentedEntityDto(long id, string name, string strIdent)
        {
            this.id = id;
            this.name = name;
            this.strIdent = strIdent;
        }

        #region ' Свойства '

        public long Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string StrIdent
        {
            get
            {
                return strIdent;
            }

            set
            {
                strIdent = value;
            }
        }

        #endregion

        #region ' Методы '

        /// <summary>
        /// Name and StrIdent play no part; two instances with the same non-zero id are equal even
        /// when their names differ.
        /// </summary>
        public bool Equals(IdentedEntityDto other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // An id of 0 gives this instance no identity. Two separate instances that both have id
            // 0 are unequal, and only the same reference equals itself.
            if ((id == 0L))
            {
                return false;
            }

            return (id == other.Id);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IdentedEntityDto);
        }

        /// <summary>
        /// Id has a public setter. Changing it while the instance sits in a hash set or dictionary
        /// changes its hash, and lookups then miss it. Two id-0 instances share a hash code but are
        /// unequal, which hashing allows.
        /// </summary>
        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

        #endregion
    }
}
