using System.Collections.Generic;

/// <summary>
/// A Java-style vector of objects.
/// </summary>
public class MyVector : List<object>
{
}
