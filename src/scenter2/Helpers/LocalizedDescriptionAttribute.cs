namespace scenter2.Helpers;

/// <summary>
/// Names the resource key that describes an enum value in the UI.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class LocalizedDescriptionAttribute(string resourceKey) : Attribute
{
    public string ResourceKey { get; } = resourceKey;
}
