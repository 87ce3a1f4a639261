namespace SelriLia.Notes
{
    /// <summary>
    /// 提示窗口的事件类型
    /// </summary>
    public enum TipEventType
    {
        SetAsr,
        StopAsr
    }

    /// <summary>
    /// 笔录窗口设置按钮的显示方式（App.config的NoteDispkayBtnShowType，缺省为0）
    /// </summary>
    public enum NoteDispkayBtnShowType
    {
        AllHide = 0,
        DevSettingShow = 1
    }
}
