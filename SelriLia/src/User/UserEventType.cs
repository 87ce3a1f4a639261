namespace SelriLia.User
{
    /// <summary>
    /// Kind of a UserEventArgs; no kind is raised yet.
    /// </summary>
    enum UserEventType
    {
        None
    }
}
