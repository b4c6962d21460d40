using UnityEngine;

/// <summary>
/// An inspector heading shown above the field it marks.
/// </summary>
public class SeparatorAttribute : PropertyAttribute
{
    public readonly string title;

    public SeparatorAttribute(string title)
    {
        this.title = title;
    }
}
