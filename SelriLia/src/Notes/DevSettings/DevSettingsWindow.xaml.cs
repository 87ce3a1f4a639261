/*
 * Code-behind for a device settings window that binds two list views to the shared
 * SettingsItemListManager lists and lets the user pick microphone modes, roles per channel and the
 * number of microphone columns. On load, the normal device list and the anti-crosstalk list are
 * fetched from the manager, which builds them only while they are empty, and set as ItemsSource.
 * The column count of SettingsGrid follows the microphone mode and the add, reduce and count-box
 * handlers, and is capped at 10 columns. Role changes go through the manager, which updates
 * candidate user lists and records the choice, while microphone mode changes go straight to
 * AsrConfigHelper.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SelriLia.Notes.AsrServer;

namespace SelriLia.Notes.DevSettings
{
    /// <summary>
    /// DevSettingsWindow 的交互逻辑。
    /// </summary>
    public partial class DevSettingsWindow : Window
    {
        /// <summary>
        /// Same singleton instance that GetInstance hands to any other caller, so role and mode
        /// changes made here are visible there too.
        /// </summary>
        private SettingsItemListManager settingsItemListManager;
        /// <summary>
        /// The manager's own device list, not a copy; items removed from it here are removed from
        /// the manager's list as well.
        /// </summary>
        private System.Collections.ObjectModel.Collection<SettingsItem> settingsItemList;

        public DevSettingsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the device list init assigns settingsItemListManager, which the
        /// anti-crosstalk init then dereferences.
        /// </summary>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            InitDevSettinsList();
            InitAntiCrosstalkDevSettinsList();
        }

        #region 初始化设备管理数据
        /// <summary>
        /// 初始化设备管理数据，并把他们绑定到XAML里var listView1
        /// </summary>
        private void InitDevSettinsList()
        {
            //设置AEC优化数据
            this.BtnAntiCrosstalkOpen.Tag = "1";
            // Tags "1" and "0" mark the open and close anti-crosstalk buttons; they are set again
            // on every call, including the one made by the add handler.
            this.BtnAntiCrosstalkClose.Tag = "0";

            //添加设备管理条目的数据
            this.settingsItemListManager = SettingsItemListManager.GetInstance();
            this.settingsItemList = this.settingsItemListManager.GetSettingsItemList();

            // Collection<T> raises no change notifications, so the list view only sees items added
            // or removed when ItemsSource is reassigned, as the reduce handler does.
            this.ListViewDevSettings.ItemsSource = this.settingsItemList;
        }

        /// <summary>
        /// 初始化设备管理数据，并把他们绑定到XAML里var listView2
        /// </summary>
        private void InitAntiCrosstalkDevSettinsList()
        {
            this.ListViewAntiCrosstalkDevSettings.ItemsSource = this.settingsItemListManager.GetAntiCrosstalkSettingsItemList();
        }
        #endregion

        /// <summary>
        /// Resizes SettingsGrid's columns to the selected microphone mode: close keeps the first
        /// two columns, single aims for three, and multi ends with two half-width columns after the
        /// first three. A null ComboBox or an unknown mode leaves the grid unchanged.
        /// </summary>
        private void UpdateSettingsGrid(ComboBox cb)
        {
            if (cb == null)
                return;

            MicOptionInfo micOption = (MicOptionInfo)cb.SelectedItem;
            switch (micOption.MicOption)
            {
                // With 5 columns, indexes 4 and 3 are removed from the end, leaving 2; with 2 or
                // fewer nothing changes.
                case MicOptionType.STR_MICOPTION_CLOSE:
                    {
                        int index = this.SettingsGrid.ColumnDefinitions.Count;
                        if (index > 2)
                        {
                            for (int i = index - 1; i >= 2; i--)
                            {
                                this.SettingsGrid.ColumnDefinitions.RemoveAt(i);
                            }
                        }
                        return;
                    }

                // Above 3 columns the extras are trimmed from the end; below 3 only one star
                // column is added, so 1 column becomes 2, not 3.
                case MicOptionType.STR_MICOPTION_SINGLE:
                    {
                        int index = this.SettingsGrid.ColumnDefinitions.Count;
                        if (index > 3)
                        {
                            for (int i = index - 1; i >= 3; i--)
                            {
                                this.SettingsGrid.ColumnDefinitions.RemoveAt(i);
                            }
                        }
                        else if (index < 3)
                        {
                            ColumnDefinition cdef = new ColumnDefinition();
                            cdef.Width = new GridLength(1, GridUnitType.Star);
                            this.SettingsGrid.ColumnDefinitions.Add(cdef);
                        }

                        return;
                    }

                // When the count is not 4, columns from index 3 on are dropped and two half-star
                // columns appended: 3 becomes 5, 6 becomes 5, and 2 becomes 4 because the removal
                // loop does not run. A count of 5 also passes the check and is rebuilt to 5.
                case MicOptionType.STR_MICOPTION_MULTI:
                    {
                        int index = this.SettingsGrid.ColumnDefinitions.Count;
                        if (index != 4)
                        {
                            for (int i = index - 1; i >= 3; i--)
                            {
                                this.SettingsGrid.ColumnDefinitions.RemoveAt(i);
                            }

                            for (int i = 3; i < 5; i++)
                            {
                                ColumnDefinition cdef = new ColumnDefinition();
                                cdef.Width = new GridLength(0.5, GridUnitType.Star);
                                this.SettingsGrid.ColumnDefinitions.Add(cdef);
                            }
                        }

                        return;
                    }

                default:
                    return;
            }
        }

        /// <summary>
        /// ComboBox的回调函数，麦克风类型改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCbMicOptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox cb = (ComboBox)sender;
                this.UpdateSettingsGrid(cb);
                // 选项顺序为关闭、单声道、多声道，与ChannelType一致
                SettingsItem item = cb.DataContext as SettingsItem;
                if (item != null && cb.SelectedIndex >= 0)
                {
                    // SelectedIndex is cast directly to ChannelType and stored under the row's
                    // device name; nothing is stored when the row has no SettingsItem or nothing
                    // is selected.
                    AsrConfigHelper.SetMicOption(item.DevName, (ChannelType)cb.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// 标题栏拖拽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTitleBarMouseMove(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the primary mouse button is down, so this handler has to
            // stay wired to a button-down event.
            this.DragMove();
        }

        /// <summary>
        /// 按下Close按钮的回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            // Hiding keeps this instance reusable; a WPF window that has been closed cannot be
            // shown again.
            this.Hide();
        }

        /// <summary>
        /// 压制模式关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnAntiCrosstalkCloseClicked(object sender, RoutedEventArgs e)
        {
            // Only the flag and visibility change; stored selections stay as they are, and the
            // flag switches which list the manager's role updates act on.
            this.settingsItemListManager.IsAntiCrosstalkOpen = false;
            this.ListViewAntiCrosstalkDevSettings.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 压制模式开启按钮
        /// </summary>
        private void OnBtnAntiCrosstalkOpenClicked(object sender, RoutedEventArgs e)
        {
            this.settingsItemListManager.IsAntiCrosstalkOpen = true;
            this.ListViewAntiCrosstalkDevSettings.Visibility = Visibility.Visible;
            // The user-name setup gets the count of anti-crosstalk entries as text; the manager
            // builds that list with a single entry when it is empty, giving "1" in that case.
            AsrConfigHelper.InitAntiCrosstalkUserName(this.settingsItemListManager.GetAntiCrosstalkSettingsItemList().Count.ToString());
        }

        /// <summary>
        /// 角色下拉框改变：Tag为声道的角色键（单声道/左声道/右声道）
        /// </summary>
        private void OnCbUserChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            SettingsItem item = cb?.DataContext as SettingsItem;
            UserTitleInfo userTitleInfo = cb?.SelectedItem as UserTitleInfo;
            if (item == null || userTitleInfo == null)
                return;

            // Tag may be null or an unknown key; the manager then treats the change as
            // UserNameType.None, which still removes the new user from other rows' choices but
            // sets no channel selection on this row.
            this.settingsItemListManager.UpdateSettingsItemList(item.DevName, userTitleInfo, cb.Tag as string);
        }

        /// <summary>
        /// 粘贴也只接受一位0-8的偶数
        /// </summary>
        private void OnTBMicNumPasting(object sender, DataObjectPastingEventArgs e)
        {
            string text = e.DataObject.GetData(typeof(string)) as string;
            // Accepts exactly one character among 0, 2, 4, 6 and 8: "3" fails the odd check, "10"
            // fails the length check, and non-text data gives null.
            if (text == null || text.Length != 1 || text[0] < '0' || text[0] > '8' || (text[0] - '0') % 2 == 1)
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// 减小麦克风通道数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnMicNumReduceClicked(object sender, RoutedEventArgs e)
        {
            if (this.SettingsGrid.ColumnDefinitions.Count <= 2)
                return;

            int index = this.SettingsGrid.ColumnDefinitions.Count;
            // Together with the check above this needs at least 4 columns; with 4 columns the item
            // at index 0 is removed, with 6 the one at index 2, so column c pairs with item c
            // minus 3.
            if ((index - 3) - 1 < 0)
                return;

            this.SettingsGrid.ColumnDefinitions.RemoveAt(index - 1);
            
            //通道数量与名称改变
            if (settingsItemList.Count > 0)
            {
                settingsItemList.RemoveAt((index - 3) - 1);
                // Setting null first forces the list view to re-read the collection, since
                // Collection<T> does not report the removal.
                this.ListViewDevSettings.ItemsSource = null;
                this.ListViewDevSettings.ItemsSource = this.settingsItemList;


                int micNumber = 0;
                foreach (SettingsItem item in this.settingsItemList)
                {
                    // Remaining entries are renamed 麦克风1, 麦克风2 and so on in list order, and only
                    // when the list was not empty.
                    item.DevName = "麦克风" + (++micNumber);
                }
            }
        }

        /// <summary>
        /// 增加麦克风通道数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnMicNumAddClicked(object sender, RoutedEventArgs e)
        {
            int index = this.SettingsGrid.ColumnDefinitions.Count;
            // Ten columns is the upper limit; the focus-lost handler checks the same limit to end
            // its loop.
            if (index == 10)
                return;

            ColumnDefinition cdef = new ColumnDefinition();
            cdef.Width = new GridLength(1, GridUnitType.Star);
            this.SettingsGrid.ColumnDefinitions.Add(cdef);


            // Re-runs both inits to rebind the list views; the manager only fills empty lists, so
            // no entry is added for the new column when the list already has entries.
            this.InitDevSettinsList();
            this.InitAntiCrosstalkDevSettinsList();

            // Renumbers every entry from 麦克风1 in list order, overwriting any device name chosen in
            // the device combo box.
            int micNumber = 0;
            foreach (SettingsItem item in this.settingsItemList)
            {
                item.DevName = "麦克风" + (++micNumber);
            }
        }

        /// <summary>
        /// 通道数量输入框，按下确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnMicNumConfirmClicked(object sender, RoutedEventArgs e)
        {
            if (this.TbMicNum == null)
                return;

            // Disabling the box and making it read-only freezes the count entered so far.
            this.TbMicNum.IsEnabled = false;
            this.TbMicNum.IsReadOnly = true;

        }

        /// <summary>
        /// 控制输入，只接受数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTBMicNumInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true rejects the typed text; the checks below let through only
            // one even digit from 0 to 8 into an empty box.
            e.Handled = false;
            char c = (char)Key.None;
            int zero = 0;
            foreach (char ch in e.Text)
            {
                // A '0' is recorded, but any digit after it in the same text is rejected, so "02"
                // fails while "0" alone passes.
                if (ch == '0')
                {
                    zero = 1;
                    c = ch;
                    continue;
                }
                
                int digit = ch - '0';
                // Non-digits fall outside 0 to 9, e.g. 'a' minus '0' is 49.
                if (digit > 9 || digit < 0)
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    if (zero == 1)
                    {
                        e.Handled = true;
                        return;
                    }
                    else if (digit % 2 == 1)
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        c = ch;
                    }
                }
            }

            //text框长度限制
            int len = this.TbMicNum.Text.Length;
            // Rejects whenever the box already holds a character, so typing never takes it past
            // one character; "6" typed into an empty box passes with c set to '6'.
            if (len + 1 > 1)
            {
                e.Handled = true;
                return;
            }

            // When the text had no characters, c still holds (char)Key.None and gives a negative
            // value, which passes; odd digits were already rejected above.
            int lastDigit = c - '0';
            if (lastDigit > 8)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// 控制输入框，失去焦点时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTbMicNumLostFocusd(object sender, RoutedEventArgs e)
        {
            if (this.TbMicNum is TextBox && this.TbMicNum != null)
            {
                string content = this.TbMicNum.Text.ToString();
                int micCount;
                if (!int.TryParse(content, out micCount))
                    return;
                // Adds columns until the count minus 5 reaches the typed number, stopping at 10:
                // with 5 columns and "2" it adds two to reach 7, while "8" would need 13 and stops
                // at 10. Text that does not parse, such as an empty box, leaves the grid as it is.
                while (this.SettingsGrid.ColumnDefinitions.Count - 5 < micCount)
                {
                    if (this.SettingsGrid.ColumnDefinitions.Count == 10)
                        return;

                    // The add handler never reads its sender or arguments, so nulls are enough to
                    // add one column and renumber.
                    this.OnBtnMicNumAddClicked(null, null);
                }
            }
        }

        /// <summary>
        /// 设备选择下拉菜单，某一条选项选择变动时 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnComboSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox cb = (ComboBox)sender;
                if (cb.SelectedIndex == -1)
                    return;

                SettingsItem item = (SettingsItem)cb.DataContext;

                // Selections that are not a ComboBoxItem with string content leave the row
                // untouched.
                if (cb.SelectedItem is ComboBoxItem)
                {
                    ComboBoxItem cbi = (ComboBoxItem)cb.SelectedItem;

                    if (cbi.Content is string)
                    {
                        string content = (string)(cbi.Content);
                        // The last entry of the combo box counts as the empty option; choosing it
                        // clears all three name fields on the row.
                        ComboBoxItem emptyItem = cb.Items[cb.Items.Count - 1] as ComboBoxItem;
                        string emptyText = (string)(emptyItem.Content);

                        if (content.Equals(emptyText))
                        {
                            item.CompleteDevName = null;
                            item.DevName = null;
                            item.DisDevName = null;
                        }
                        else
                        {
                            // All three name fields get the same full text of the chosen entry.
                            item.CompleteDevName = content;
                            item.DevName = item.CompleteDevName;
                            item.DisDevName = item.CompleteDevName;
                        }
                    }
                }
                
            }
        }
    }
}
