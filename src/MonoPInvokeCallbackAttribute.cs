using System;

/// <summary>
/// The constructor stores nothing; the attribute only marks methods.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
