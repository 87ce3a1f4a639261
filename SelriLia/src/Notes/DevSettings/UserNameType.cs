namespace SelriLia.Notes.DevSettings
{
    /// <summary>
    /// 角色所在的声道：单声道、左声道、右声道；None为防串音的麦克风角色
    /// </summary>
    public enum UserNameType
    {
        None,
        SingleChannelUser,
        MultiChannelLeftUser,
        MultiChannelRightUser
    }
}
