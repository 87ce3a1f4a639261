using System;

namespace SelriLia.Guide
{
    /// <summary>
    /// 人脸登录后的引导页；账号登录跳过引导（Page_AccountLogin_Skip_Guide），此版本无引导内容
    /// </summary>
    public class GuidePage
    {
        /// <summary>
        /// 用户关闭引导页
        /// </summary>
        public event EventHandler CloseEvent;

        public bool IsShown { get; private set; }

        /// <summary>
        /// 账号重复登录或断网时收起引导（不经 CloseEvent，不退出程序）
        /// </summary>
        public void OnRepeatGuideClose()
        {
            IsShown = false;
        }

        /// <summary>
        /// 回到引导初始状态
        /// </summary>
        public void OnGuidePageReset()
        {
            IsShown = false;
        }
    }
}
