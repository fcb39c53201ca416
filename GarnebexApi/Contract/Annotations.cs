using System;

namespace Garnebex.Courier.Common.GarnebexApi.Contract
{
    /// <summary>
    /// Marks a value that is never null. A marker only: nothing checks it at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Parameter
        | AttributeTargets.ReturnValue | AttributeTargets.Delegate)]
    public sealed class NotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a value that may be null. A marker only: nothing checks it at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Parameter
        | AttributeTargets.ReturnValue | AttributeTargets.Delegate)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a method without observable side effects. A marker only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class PureAttribute : Attribute
    {
    }
}
