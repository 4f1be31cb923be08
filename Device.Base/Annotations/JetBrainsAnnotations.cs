/*
 * Declares empty, sealed marker attributes that differ only in where each may be placed; Setting
 * applies the last one to its OnPropertyChanged.
 */
using System;

namespace Device.Base.Annotations
{
    /// <summary>
    /// Null-state markers read by code analysis tools; they do nothing at runtime.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Method | AttributeTargets.Property |
        AttributeTargets.Field | AttributeTargets.Event |
        AttributeTargets.Parameter | AttributeTargets.Delegate)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Accepts the same six targets as CanBeNullAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
                    AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    public sealed class NotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Unlike the two attributes above, this one cannot be placed on events.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
                    AttributeTargets.Parameter | AttributeTargets.Delegate)]
    public sealed class ItemNotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Allowed on methods only; in Setting it marks the private method that raises PropertyChanged.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
