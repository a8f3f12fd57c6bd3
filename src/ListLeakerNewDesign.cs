namespace ListLeaker
{
    /// <summary>
    /// The List Leaker window under its newer name.
    /// </summary>
    public class ListLeakerNewDesign : FrmChunkScheduling
    {
    }
}
