namespace SelriLia.User
{
    /// <summary>
    /// Values of RoomUser.group (the participant's titleGroup); 1 is the judge, as the titleGroup
    /// comment in JsonMeetingInfo.Participant says. Other groups are not named in this version.
    /// </summary>
    public static class RoleGroup
    {
        public const int Group_Host = 1;
    }
}
