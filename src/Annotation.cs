/// <summary>
/// A note left on code by its authors (kind and text); it changes nothing.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
public class AnnotationAttribute : System.Attribute
{
    public AnnotationAttribute(string note)
    {
    }

    public AnnotationAttribute(string kind, string note)
    {
    }
}
