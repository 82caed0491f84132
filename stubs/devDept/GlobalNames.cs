// Stand-in for Eyeshot 2023 names as the program writes them unqualified: the exceptions (found by
// files importing both devDept and devDept.Eyeshot(.*)) and the mouse-position ConvertPoint call
// (found by viewport code that imports no devDept namespace). They sit in the global namespace.

public class EyeshotException : devDept.EyeshotException
{
    public EyeshotException() { }
    public EyeshotException(string message) : base(message) { }
    public EyeshotException(string message, System.Exception inner) : base(message, inner) { }
}

public class EyeshotMemoryLeakException : devDept.EyeshotMemoryLeakException
{
    public EyeshotMemoryLeakException() { }
    public EyeshotMemoryLeakException(string message) : base(message) { }
}

/// <summary>Screen point conversion as the viewport code calls it on a mouse position.</summary>
public static class EyeshotPointExtensions
{
    public static System.Drawing.Point ConvertPoint(this System.Windows.Point p) => devDept.Graphics.RenderContextUtility.ConvertPoint(p);
}
