namespace MetroIntelGenericUIFramework.Common.Utils
{
    /// <summary>
    /// Called with the item that was selected.
    /// </summary>
    public delegate void MouseDownDelegate(string selectedItem);
}
