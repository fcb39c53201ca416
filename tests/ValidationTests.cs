/*
 * Checks that the custom validation attributes on the domain classes expose their message
 * templates and settings. Reflection reads the attributes placed on members of ReferenceEntity and
 * Role, and one pattern attribute is built directly. The whitespace rule is tested by running its
 * own expression and flags through Regex.IsMatch.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
using Garnebex.Courier.Common.DomainsLayer.NHibernateValidator;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// NonPublic is needed so GetField can find the private field referenceCategory. Without
        /// Instance, no instance member would be returned at all.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        [Fact]
        public void AttributesCarryTheirMessagesFromTheResources()
        {
            var category = typeof(ReferenceEntity).GetField("referenceCategory", Members);
            var name = typeof(ReferenceEntity).GetProperty("ReferenceName");
            // This attribute is built directly rather than read from a member, so the test shows
            // that the message comes from the attribute itself and the expression passed in is
            // kept as given.
            var pattern = new CustomPatternAttribute(@"^\d+$", RegexOptions.None);

            Assert.Equal("Значение поля {%0} обязательно для заполнения!", category.GetCustomAttribute<CustomNotNullAttribute>().Message);
            Assert.Equal("Значение поля {%0} не задано!", name.GetCustomAttribute<CustomNotNullNotEmptyAttribute>().Message);
            Assert.Equal("Для поля {%0} задано неверное значение. Строка не прошла проверку регулярного выражения", pattern.Message);
            Assert.Equal(@"^\d+$", pattern.Regex);
        }

        [Fact]
        public void LengthMessageCarriesTheMaximumAndLeavesTheFieldName()
        {
            var length = typeof(ReferenceEntity).GetProperty("ReferenceName").GetCustomAttribute<CustomLengthAttribute>();

            Assert.Equal(100, length.Max);
            // The maximum of 100 is written into the text, while the {%0} placeholder stays for
            // the validator to fill with the field name.
            Assert.Equal("Значение поля {%0} должно быть не более 100", length.Message);
        }

        [Theory]
        [InlineData("Оператор", true)]
        [InlineData("  Оператор ", true)]
        [InlineData("", false)]
        [InlineData("   ", false)]
        [InlineData(" \t\r\n ", false)]
        public void WholeWhiteSpaceRefusesBlanksOnly(string value, bool valid)
        {
            // The inline data covers padded text, which still passes, and empty, space-only and
            // mixed tab and newline strings, which all fail.
            var rule = typeof(Role).GetProperty("Name").GetCustomAttribute<CustomWholeWhiteSpaceAttribute>();

            Assert.Equal("Поле {%0} не может содержать только пробелы", rule.Message);
            // NHibernate.Validator's pattern check: the value is valid when the expression matches it.
            Assert.Equal(valid, Regex.IsMatch(value, rule.Regex, rule.Flags));
        }
    }
}
