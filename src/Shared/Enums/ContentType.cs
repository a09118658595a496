namespace GalteTec.Enums
{
    /// <summary>
    /// Content type for each NavigationItem
    /// </summary>
    public enum ContentType
    {
        /// <summary>
        /// First member is 0, so a default ContentType is Folder.
        /// </summary>
        Folder,
        Report,
    }
}
