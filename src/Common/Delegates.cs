namespace MetroIntelGenericUIFramework.Common.Delegates
{
    /// <summary>
    /// Called with the label of the tab that was clicked.
    /// </summary>
    public delegate void MouseClickDelegate(string label);

    /// <summary>
    /// Called with the index of the menu option that was chosen; returns true when the choice is
    /// taken, so the header shows that option's title.
    /// </summary>
    public delegate bool MenuItemClickDelegate(int index);
}
