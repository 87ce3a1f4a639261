/*
 * Provides one static method that passes an incoming operation type, the current method's
 * reflection handle and fixed numbers to Log4Matrix.tj, and returns that call's int result
 * unchanged.
 */
namespace SelriLia.OperationMonitor
{
    /// <summary>
    /// 将会议模块其他客户端的操作消息类型转换为本客户端对应操作消息的值，该转换只转换基本ID，不转换子id
    /// 比如大客户发来的会议控制类消息类型为601，但在这个类里转换为101，因为101即为TYPE_meetingCONTROL_START的值
    /// </summary>
    class MessageTypeConvertor
    {
        /// <summary>
        /// 操作提示消息类型转换
        /// </summary>
        /// <param name="operaionType"></param>
        /// <returns></returns>
        public static int ConvertMediationMessageType(int operaionType)
        {
            return Log4Matrix.tj(null, 1150, System.Reflection.MethodBase.GetCurrentMethod(), 3275356u, 32, operaionType);
        }

    }
}
