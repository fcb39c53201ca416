using System;

namespace Garnebex.Courier.Common.CourierCommon.PropertiesBrowser
{
    /// <summary>
    /// Display order of a property in a property grid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        /// <summary>
        /// Sets the display order.
        /// </summary>
        public PropertyOrderAttribute(int order)
        {
            Order = order;
        }

        /// <summary>
        /// Display order; lower values come first.
        /// </summary>
        public int Order { get; private set; }
    }
}
