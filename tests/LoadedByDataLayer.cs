using System.Reflection;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    /// <summary>
    /// Sets what only the data layer sets on a loaded object: the ID and mapped members with
    /// non-public setters or no setter.
    /// </summary>
    internal static class LoadedByDataLayer
    {
        internal static T WithId<T>(T obj, long id) where T : DomainObject
        {
            typeof(DomainObject).GetProperty("ID").SetValue(obj, id);
            return obj;
        }

        internal static T With<T>(T obj, string property, object value)
        {
            obj.GetType().GetProperty(property).SetValue(obj, value);
            return obj;
        }

        internal static T Named<T>(T column, string name) where T : ColumnEntity
        {
            typeof(ColumnEntity).GetField("columnName", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(column, name);
            return column;
        }
    }
}
