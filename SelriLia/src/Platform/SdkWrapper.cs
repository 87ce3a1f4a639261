/*
 * Declares only an empty parameterless constructor and holds no state.
 */
namespace SelriLia.Platform
{
    public class SdkWrapper
    {
        #region 构造
        public SdkWrapper()
        {

        }
        #endregion
    }
}
