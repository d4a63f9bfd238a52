namespace Microsoft.Windows.ICD.Common
{
    /// <summary>
    /// How the program was started.
    /// </summary>
    public enum InvocationMode
    {
        UI,
        Console
    }
}
