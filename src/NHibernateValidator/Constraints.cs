/*
 * NHibernate Validator constraint attributes whose only change from their base types is a message
 * taken from ValidationResource. Failed checks therefore report localized text that keeps the {%0}
 * placeholder of the resource string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Enum = System.Enum;
using System.Resources;
using NHibernate.Validator.Constraints;
using System.Text.RegularExpressions;

namespace Garnebex.Courier.Common.DomainsLayer.NHibernateValidator
{
  [Serializable]
  public class CustomNotNullAttribute : NotNullAttribute
  {
    public CustomNotNullAttribute()
    {
      Message = ValidationResource.NotNull;
    }
  }

  [Serializable]
  public class CustomNotNullNotEmptyAttribute : NotNullNotEmptyAttribute
  {
    public CustomNotNullNotEmptyAttribute()
    {
      Message = ValidationResource.NotNullNotEmpty;
    }
  }

  [Serializable]
  public class CustomPatternAttribute : PatternAttribute
  {
    public CustomPatternAttribute(string regex, RegexOptions flags) : base(regex, flags, ValidationResource.Pattern)
    {
    }
  }

  [Serializable]
  public class CustomLengthAttribute : LengthAttribute
  {
    public CustomLengthAttribute(int max)
    {
      Max = max;
      // The max length replaces {%1} in the message once, at construction; {%0} stays for the validator.
      Message = ValidationResource.LengthMax.Replace("{%1}", max.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
  }

  [Serializable]
  public class CustomWholeWhiteSpaceAttribute : PatternAttribute
  {
    /// <summary>
    /// The lookahead matches at a position only when the text from there on is not all whitespace.
    /// An empty or whitespace-only string therefore has no match at all and fails the pattern,
    /// while " a" matches at its start.
    /// </summary>
    public CustomWholeWhiteSpaceAttribute(RegexOptions flags) : base(@"(?!(\s*$))", flags, ValidationResource.WholeWhiteSpace)
    {}
  }
}
