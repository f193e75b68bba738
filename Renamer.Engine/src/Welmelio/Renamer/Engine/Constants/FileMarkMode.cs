namespace Welmelio.Renamer.Engine.Constants
{
    /// <summary>
    /// How files in the list get their rename mark: only by hand, automatically when their name
    /// changes, or by following the selection.
    /// </summary>
    public enum FileMarkMode
    {
        Manual,
        Changed,
        Selected
    }
}
