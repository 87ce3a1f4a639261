namespace SelriLia.src.Utils
{
    using System.Windows;
    using System.Windows.Data;
    partial class FontSizeConvert : IMultiValueConverter
    {
    }
}
