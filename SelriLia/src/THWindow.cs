/*
 * Window subclass that adds no behaviour to Window.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelriLia
{
    public class THWindow : Window
    {
        public THWindow()
        {

        }
    }
}
