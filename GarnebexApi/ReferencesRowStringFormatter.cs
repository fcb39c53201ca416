using System;
using System.Globalization;
using System.Text;

namespace Garnebex.Courier.Common.GarnebexApi
{
    /// <summary>
    /// Builds the display text of a reference book row from a user format.
    /// </summary>
    /// <remarks>
    /// <para>{n} is a column number, counted from 1: it takes args[n - 1]. An item may carry an alignment and a
    /// format as in <see cref="string.Format(IFormatProvider, string, object[])"/>: {n,alignment:format}.</para>
    /// <para>[...] is an optional part: it is left out whole when every placeholder in it gives empty (or blank) text.
    /// A part without placeholders is always kept. The brackets are not output, and parts do not nest.</para>
    /// <para>{{, }}, [[ and ]] give a literal brace or bracket.</para>
    /// </remarks>
    public static class ReferencesRowStringFormatter
    {
        /// <summary>
        /// Formats <paramref name="args"/> (values in column-number order) by <paramref name="format"/>.
        /// </summary>
        /// <param name="provider">Culture for formattable values; null means the current culture.</param>
        /// <param name="format">The format, for example "[{1}][ {2}][ {3}]".</param>
        /// <param name="args">The values; the value of column n is args[n - 1].</param>
        /// <exception cref="FormatException">The format is malformed.</exception>
        /// <exception cref="IndexOutOfRangeException">A column number is outside 1..args.Length.</exception>
        public static string Rformat(IFormatProvider provider, string format, object[] args)
        {
            if (format == null)
                throw new ArgumentNullException("format");
            if (args == null)
                throw new ArgumentNullException("args");

            provider = provider ?? CultureInfo.CurrentCulture;
            var result = new StringBuilder(format.Length);
            StringBuilder part = null;
            bool partHasPlaceholder = false;
            bool partHasText = false;

            int pos = 0;
            while (pos < format.Length)
            {
                char c = format[pos];
                var target = part ?? result;
                bool doubled = pos + 1 < format.Length && format[pos + 1] == c;
                switch (c)
                {
                    case '{':
                        if (doubled)
                        {
                            target.Append(c);
                            pos += 2;
                            break;
                        }
                        string text = FormatItem(provider, format, ref pos, args);
                        target.Append(text);
                        partHasPlaceholder = true;
                        partHasText |= !string.IsNullOrWhiteSpace(text);
                        break;
                    case '}':
                    case '[':
                    case ']':
                        if (doubled)
                        {
                            target.Append(c);
                            pos += 2;
                            break;
                        }
                        if (c == '}')
                            throw new FormatException(string.Format("Лишняя '}}' в позиции {0} строки формата.", pos));
                        if (c == '[')
                        {
                            if (part != null)
                                throw new FormatException(string.Format("Вложенная '[' в позиции {0} строки формата.", pos));
                            part = new StringBuilder();
                            partHasPlaceholder = false;
                            partHasText = false;
                        }
                        else
                        {
                            if (part == null)
                                throw new FormatException(string.Format("Лишняя ']' в позиции {0} строки формата.", pos));
                            if (!partHasPlaceholder || partHasText)
                                result.Append(part);
                            part = null;
                        }
                        pos++;
                        break;
                    default:
                        target.Append(c);
                        pos++;
                        break;
                }
            }

            if (part != null)
                throw new FormatException("Не закрыта '[' в строке формата.");
            return result.ToString();
        }

        /// Reads the item {n[,alignment][:format]} that starts at <paramref name="pos"/> and returns its text;
        /// <paramref name="pos"/> moves past the closing brace.
        private static string FormatItem(IFormatProvider provider, string format, ref int pos, object[] args)
        {
            int start = pos;
            pos++;

            int number = ReadNumber(format, ref pos, start);
            SkipSpaces(format, ref pos);

            int alignment = 0;
            if (pos < format.Length && format[pos] == ',')
            {
                pos++;
                SkipSpaces(format, ref pos);
                bool negative = pos < format.Length && format[pos] == '-';
                if (negative)
                    pos++;
                alignment = ReadNumber(format, ref pos, start);
                if (negative)
                    alignment = -alignment;
                SkipSpaces(format, ref pos);
            }

            string itemFormat = null;
            if (pos < format.Length && format[pos] == ':')
            {
                int formatStart = ++pos;
                while (pos < format.Length && format[pos] != '}')
                {
                    if (format[pos] == '{')
                        throw BadItem(start);
                    pos++;
                }
                itemFormat = format.Substring(formatStart, pos - formatStart);
            }

            if (pos >= format.Length || format[pos] != '}')
                throw BadItem(start);
            pos++;

            if (number < 1 || number > args.Length)
            {
                throw new IndexOutOfRangeException(string.Format(
                    "Номер колонки {0} в строке формата вне диапазона 1..{1}.", number, args.Length));
            }

            object value = args[number - 1];
            var formattable = value as IFormattable;
            string text = formattable != null
                ? formattable.ToString(itemFormat, provider)
                : (value == null ? string.Empty : value.ToString() ?? string.Empty);

            if (text.Length == 0)
                return text;
            return alignment >= 0 ? text.PadLeft(alignment) : text.PadRight(-alignment);
        }

        private static int ReadNumber(string format, ref int pos, int itemStart)
        {
            int digitsStart = pos;
            long number = 0;
            while (pos < format.Length && format[pos] >= '0' && format[pos] <= '9')
            {
                number = number * 10 + (format[pos] - '0');
                if (number > int.MaxValue)
                    throw BadItem(itemStart);
                pos++;
            }
            if (pos == digitsStart)
                throw BadItem(itemStart);
            return (int)number;
        }

        private static void SkipSpaces(string format, ref int pos)
        {
            while (pos < format.Length && format[pos] == ' ')
                pos++;
        }

        private static FormatException BadItem(int itemStart)
        {
            return new FormatException(string.Format("Неверный элемент формата в позиции {0} строки формата.", itemStart));
        }
    }
}
