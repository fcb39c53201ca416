/*
 * Attribute holding a free-text description string; it stores only the given text, which the
 * public setter can later replace.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Enum = System.Enum;

namespace Garnebex.Courier.Common.DomainsLayer.NHibernateValidator
{
  [Serializable]
  public class PropertyDescriptionAttribute : Attribute
  {
    public PropertyDescriptionAttribute(string description)
    {
      Description = description;
    }

    public string Description { get; set; }
  }
}
