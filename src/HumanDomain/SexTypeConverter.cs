/*
 * TypeConverter that shows Sex values as text, preferring each enum field's DescriptionAttribute
 * and falling back to the enum name. Parsing text back tries the descriptions first, then the enum
 * names, and yields the numeric value rather than a Sex. The drop-down list is limited to Man and
 * Girl.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;

namespace Garnebex.Courier.Common.DomainsLayer.HumanDomain
{
  public class SexTypeConverter : TypeConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
    {
      return destType == typeof(string);
    }
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
    {
      // The field is found by enum name, so a Sex field without a DescriptionAttribute converts to
      // value.ToString(), its plain name.
      string name = Enum.GetName(typeof(Sex), value);
      DescriptionAttribute desc =
        Attribute.GetCustomAttribute(typeof(Sex).GetField(name), typeof(DescriptionAttribute)) as DescriptionAttribute;
      if (desc == null)
        return value.ToString();

      return desc.Description;
    }
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
    {
      return srcType == typeof(string);
    }
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      foreach (var info in typeof(Sex).GetFields())
      {
        DescriptionAttribute desc = (DescriptionAttribute)Attribute.GetCustomAttribute(info, typeof(DescriptionAttribute));
        if (desc != null && (string)value == desc.Description)
          return ((Sex)Enum.Parse(typeof(Sex), info.Name)).GetHashCode();
      }
      // Text matching no description goes to Enum.Parse, which is case sensitive and throws
      // ArgumentException for an unknown name.
      return ((Sex)Enum.Parse(typeof(Sex), (string)value)).GetHashCode();
    }

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return true;
    }

    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      List<Sex> sexValues = new List<Sex>();
      sexValues.Add(Sex.Man);
      sexValues.Add(Sex.Girl);

      return new TypeConverter.StandardValuesCollection(sexValues);
    }
  }
}
