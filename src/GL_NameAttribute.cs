using System;

/// <summary>
/// The label the inspector shows for a field.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class GL_NameAttribute : Attribute
{
    public readonly string _name;

    public GL_NameAttribute(string name)
    {
        _name = name;
    }
}
