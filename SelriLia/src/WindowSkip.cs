/*
 * Declares only an empty parameterless constructor and no other members.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelriLia
{
    class WindowSkip
    {
        #region 构造
        public WindowSkip()
        {

        }
        #endregion
    }
}
