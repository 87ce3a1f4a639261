using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace SelriLia.Mediation
{
    /// <summary>
    /// 当事人确认结果，接口代码见MediationConfirmInfo.Result2InterfaceParam
    /// </summary>
    public enum MediationConfirmResult
    {
        CONFIRM_RESULT_AGREE = 1,
        CONFIRM_RESULT_DISAGREE = 2,
        CONFIRM_RESULT_NONE = 3
    }

    /// <summary>
    /// 调解状态，接口参数"0"/"8"/"16"
    /// </summary>
    public enum MediationStatus
    {
        None = 0,
        Confirm = 8,
        Result = 16
    }

    public enum MediationEvent
    {
        Start,
        Finish,
        UserConfirm
    }

    /// <summary>
    /// 发起调解确认的内容：结果代码和文字
    /// </summary>
    public class MediationStartInfo
    {
        public string mediationCode;
        public string mediationText;
    }

    /// <summary>
    /// 调解界面发出的事件，由MediationManager接收
    /// </summary>
    internal class EventManager
    {
        private static readonly EventManager _instance = new EventManager();

        public event Action<MediationStartInfo> MediationConfirmInfoFired;
        public event Action MediationResultFired;

        public static EventManager GetInstance()
        {
            return _instance;
        }

        public void FireMediationConfirmInfo(MediationStartInfo info)
        {
            MediationConfirmInfoFired?.Invoke(info);
        }

        public void FireMediationResult()
        {
            MediationResultFired?.Invoke();
        }
    }

    internal static class ConfWindow
    {
        /// <summary>
        /// 延迟delayMs毫秒后在界面线程执行
        /// </summary>
        public static void RunOnMainThread(Action action, int delayMs)
        {
            Dispatcher dispatcher = Application.Current.Dispatcher;
            if (delayMs <= 0)
            {
                dispatcher.BeginInvoke(action);
                return;
            }
            DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Normal, dispatcher) { Interval = TimeSpan.FromMilliseconds(delayMs) };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                action();
            };
            timer.Start();
        }
    }

    internal static class MediationHelper
    {
        public static string ConfirmResult2String(MediationConfirmResult result)
        {
            switch (result)
            {
                case MediationConfirmResult.CONFIRM_RESULT_AGREE:
                    return MediationConfig.STR_MEDIATION_CONFIRM_AGREE;
                case MediationConfirmResult.CONFIRM_RESULT_DISAGREE:
                    return MediationConfig.STR_MEDIATION_CONFIRM_DISAGREE;
                default:
                    return MediationConfig.STR_MEDIATION_CONFIRM_NONE;
            }
        }

        /// <summary>
        /// 确认结果的字体颜色
        /// </summary>
        public static readonly Dictionary<MediationConfirmResult, string> Foregrounds = new Dictionary<MediationConfirmResult, string>
        {
            { MediationConfirmResult.CONFIRM_RESULT_AGREE, MediationConfig.RGB_MEDIATION_WINDOW_CONFIRM_AGREE },
            { MediationConfirmResult.CONFIRM_RESULT_DISAGREE, MediationConfig.RGB_MEDIATION_WINDOW_CONFIRM_DISAGREE },
            { MediationConfirmResult.CONFIRM_RESULT_NONE, MediationConfig.RGB_MEDIATION_WINDOW_CONFIRM_NONE }
        };
    }
}

namespace SelriLia
{
    internal static class GlobalVariables
    {
        /// <summary>
        /// 调解界面的文字
        /// </summary>
        internal static class Language
        {
            private static readonly Dictionary<string, string> msgs = new Dictionary<string, string>
            {
                { "STR_MEDIATION_CONFIRM_AGREE", "同意" },
                { "STR_MEDIATION_CONFIRM_DISAGREE", "不同意" },
                { "STR_MEDIATION_CONFIRM_NONE", "未确认" },
                { "STR_MEDIATION_RESULT_CONFIRMED", "已确认" },
                { "STR_MEDIATION_RESULT_UNCONFIRMED", "未确认" },
                { "STR_MEDIATION_WINDOW_CONFIRM_AGREE", "同意" },
                { "STR_MEDIATION_WINDOW_CONFIRM_DISAGREE", "不同意" },
                { "STR_MEDIATION_WINDOW_CONFIRM_NONE", "未确认" },
                { "HINT_SELECT_RESULT", "请选择调解结果" },
                { "HINT_SELECT_SITUATION", "请选择调解情况" },
                { "HINT_SELECT_SITUATION_AND_RESULT", "请选择调解情况和调解结果" },
                { "HINT_MEDIATION_RESULT_SUCCESS", "调解结果提交成功" },
                { "HINT_MEDIATION_RESULT_FAILURE", "调解结果提交失败" }
            };

            public static string GetMsg(string key)
            {
                string msg;
                return msgs.TryGetValue(key, out msg) ? msg : key;
            }
        }
    }
}
