/*
 * Hosts the note page in an embedded browser next to a list of speech recognition results, and
 * lets the user insert a chosen result into that page. Each time the window becomes visible, it
 * builds the browser. It then either starts recognition or, when no AsrServer setting exists,
 * shows a tip whose confirm button starts it. Starting recognition subscribes to the shared result
 * list manager: stored results are appended to the list and live ones are inserted at the top,
 * both through the dispatcher. A result reaches the page as its timestamp in a script call, sent
 * when its insert panel is clicked or when A or B is pressed on it. Stopping unsubscribes and
 * stops the server, and a backtick typed in the page also disposes the browser.
 */
using SelriLia.Browser;
using SelriLia.Meeting;
using SelriLia.Notes.AsrServer;
using SelriLia.Notes.DevSettings;
using SelriLia.src.Common;
using SelriLia.User;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Win32;
using SelriLia.Log;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace SelriLia.Notes
{ 
    public partial class NoteWindow : Window
    {
        /// <summary>
        /// Height applied by restore. Maximizing does not record the earlier height, so restore
        /// always returns to 80 whatever the height was before.
        /// </summary>
        private double NormalHeight = 80;
        /// <summary>
        /// Width recorded by OnBtnMaxClicked and put back by OnBtnRestoreClicked; it stays 0 until
        /// the first maximize.
        /// </summary>
        private double WindowWidth;
        /// <summary>
        /// Read only when OnWindowLoaded creates the browser, so a new value set while a browser
        /// exists takes effect after CloseWindow and the next show.
        /// </summary>
        private string _noteUrl = null;

        public string NoteUrl { get { return _noteUrl; } set { _noteUrl = value; } }

        /// <summary>
        /// Null before the first show and after CloseWindow; ExecuteInsertFunc, CloseWindow and
        /// OnWindowLoaded all test it.
        /// </summary>
        private SelriLia.Browser.WebBrowser browser = null;
        /// <summary>
        /// Non-null only while ShowTipWindow's modal dialog is open.
        /// </summary>
        private TipWindow tipWindow = null;
        private DevSettingsWindow devSettingsWindow = null;
       
        private SettingsItemListManager settingsItemListManager;
        private AsrServerManager asrServerManager;
        private UserManager userManager;
        
        private MeetingInfoManager meetingInfoManager;

        /// <summary>
        /// Assigned by InitAsrServer and null until then, which is why DestroyAsrServer checks it
        /// before unsubscribing.
        /// </summary>
        private VoiceRecognitionListManager voiceRecognitionListManager;

        #region 窗口事件处理
            private void OnWindowLoaded(object sender, RoutedEventArgs e)
            {
                // Builds the browser only while none exists. CloseWindow takes it out of BrowserNote
                // and sets it back to null, so showing the window again (IsVisibleChanged) creates
                // a fresh one instead of adding a second browser to BrowserNote.
                if (browser != null)
                {
                    return;
                }

                browser = new SelriLia.Browser.WebBrowser(_noteUrl);
                // PreviewTextInput is raised before the browser's own text handling, so the
                // backtick is seen first; the handler does not mark the event handled.
                browser.PreviewTextInput += OnBrowserPreviewTextInput;

                BrowserNote.Children.Add(browser);

                // A setting that is empty or only whitespace counts as absent.
                if (!string.IsNullOrWhiteSpace(CommonCore.GetAppSetting("AsrServer")))
                {
                    InitAsrServer();
                } else {
                    // With no AsrServer configured, the user is asked to set one. ApplicationIdle
                    // defers the tip until the window has finished loading.
                    Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new ThreadStart(ShowTipWindow_SetAsr));
                }

                // Convert.ToInt32 returns 0 for a missing (null) setting, so an absent key maps to
                // enum value 0. A non-numeric value throws here.
                SetBtnShowType((NoteDispkayBtnShowType)Convert.ToInt32(CommonCore.GetAppSetting("NoteDispkayBtnShowType")));
            }

            /// <summary>
            /// Worked cases: AllHide gives a Hidden panel and a Collapsed settings button,
            /// DevSettingShow makes both Visible, and any other value gives a Visible panel and a
            /// Collapsed button.
            /// </summary>
            private void SetBtnShowType(NoteDispkayBtnShowType btnShowType)
            {
                // Hidden still reserves layout space, while the settings button is Collapsed for
                // every value except DevSettingShow.
                PanelDevSettings.Visibility = btnShowType == NoteDispkayBtnShowType.AllHide ? Visibility.Hidden : Visibility.Visible;
                BtnSettings.Visibility = btnShowType == NoteDispkayBtnShowType.DevSettingShow ? Visibility.Visible : Visibility.Collapsed;
            }

            private void OnBrowserPreviewTextInput(object sender, TextCompositionEventArgs e)
            {
                switch (e.Text)
                {
                    // A backtick typed in the note page tears the window down, not just hides it.
                    case "`":
                        CloseWindow();
                        break;
                }
            }

            private void CloseWindow()
            {
                try
                {
                    // Recognition stops before the browser goes, and the browser leaves
                    // BrowserNote before Dispose. Setting the field to null turns
                    // ExecuteInsertFunc into a no-op and lets OnWindowLoaded build a new browser.
                    DestroyAsrServer();
                    if (browser != null)
                    {
                        BrowserNote.Children.Remove(browser);
                        browser.Dispose();
                        browser = null;
                    }
                    // Hides rather than closes, so this window instance stays usable.
                    Hide();
                }
                catch (Exception ex)
                {
                    // Any failure is only logged. Steps after the failing one, including Hide, are
                    // skipped.
                    GalriRel.WriteLog("CloseWindow-异常" + JsonConvert.SerializeObject(new { Exception = ex.ToString() }));
                }
            }
        #endregion

        #region 设置窗口显示
            private void ShowDevSettingsWindow()
            {
                // Only one settings window exists at a time; the Closed handler clears the field.
                // The managers are the program's singletons (the settings save on change).
                if (devSettingsWindow == null)
                {
                    devSettingsWindow = new DevSettingsWindow();
                    settingsItemListManager = SettingsItemListManager.GetInstance();
                    asrServerManager = AsrServerManager.GetInstance();
                    userManager = UserManager.GetInstance();
                    meetingInfoManager = MeetingInfoManager.GetInstance();
                    devSettingsWindow.Closed += OnDevSettingsWindowClosed;
                }
                // For an existing window, Show is called again without creating a new instance,
                // and the manager fields are not reassigned.
                devSettingsWindow.Show();
            }
            /// <summary>
            /// Sends one result's timestamp to the note page. It returns silently when the browser
            /// has not been built or has been torn down.
            /// </summary>
            private void ExecuteInsertFunc(long timeStamp)
            {
                try
                {
                    if (browser == null)
                    {
                        return;
                    }
                    // The timestamp becomes a script number literal, e.g. 12345 gives
                    // "handleOnAsrResult(12345)". Script errors are logged.
                    browser.ExecuteJS("handleOnAsrResult(" + timeStamp + ")");

                } catch (Exception ex)
                {
                    GalriRel.WriteLog("ExecuteInsertFunc-异常" + JsonConvert.SerializeObject(new { Exception = ex.ToString() }));
                }
            } 
        #endregion

        #region 窗口缩放、拖拽处理
            private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
            {
                // DragMove throws unless the left button is down, so other buttons or plain
                // hovering are ignored.
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
           {
                // Only hides. Unlike CloseWindow, ASR and the browser keep running.
                Hide();
            }
            private void OnBtnMinClicked(object sender, RoutedEventArgs e)
            {
                WindowState = WindowState.Minimized;
            }
            /// <summary>
            /// Fills SystemParameters.WorkArea, the primary screen minus the taskbar, rather than
            /// using WindowState.Maximized. Only the width is saved, so after restore the window
            /// stays at the work area's top-left corner.
            /// </summary>
            private void OnBtnMaxClicked(object sender, RoutedEventArgs e)
            {
                // Restore goes back to this width.
                WindowWidth = Width;
                BtnMax.Visibility = Visibility.Collapsed;
                BtnRestore.Visibility = Visibility.Visible;
                Left = SystemParameters.WorkArea.Left;
                Top = SystemParameters.WorkArea.Top;
                Width = SystemParameters.WorkArea.Width;
                Height = SystemParameters.WorkArea.Height;
            }
            /// <summary>
            /// Example: a 600-wide window that is maximized and then restored comes back 600 wide
            /// and NormalHeight (80) high, whatever its earlier height was.
            /// </summary>
            private void OnBtnRestoreClicked(object sender, RoutedEventArgs e)
            {
                BtnRestore.Visibility = Visibility.Collapsed;
                BtnMax.Visibility = Visibility.Visible;
                Width = WindowWidth;
                Height = NormalHeight;
            }
            private void OnBtnDevSettingsClicked(object sender, RoutedEventArgs e)
            {
                ShowDevSettingsWindow();
            }
            /// <summary>
            /// A closed Window cannot be shown again, so clearing the field makes the next
            /// ShowDevSettingsWindow create a fresh one.
            /// </summary>
            private void OnDevSettingsWindowClosed(object sender, EventArgs e)
            {
                devSettingsWindow = null;
            }
        #endregion

        #region 语音串
            /// <summary>
            /// Parameterless wrapper so the call fits the ThreadStart delegate that OnWindowLoaded
            /// passes to BeginInvoke.
            /// </summary>
            private void ShowTipWindow_SetAsr()
            {
                ShowTipWindow(TipEventType.SetAsr);
            }
            /// <summary>
            /// Called by TipWindow before it closes, so InitAsrServer runs while the modal tip is
            /// still open. Only SetAsr acts here; confirming any other type does nothing.
            /// </summary>
            private void OnTipWindowConfirmBtnClicked(TipEventType type)
            {
            switch (type){
              case TipEventType.SetAsr:
                  InitAsrServer();
                  break;
            }
            }
            /// <summary>
            /// Stops recognition at once, without asking through a tip.
            /// </summary>
            private void OnBtnStopAsrClicked(object sender, RoutedEventArgs e)
            {
                UpdateSwitchBtn(VoiceRecognitionState.Close);
            }
            private void UpdateAsrBtn_Start()
            {
                BtnStartAsr.Visibility = Visibility.Collapsed;
              BtnStopAsr.Visibility = Visibility.Visible;
          }
            private void UpdateAsrBtn_Start_Start()
            {
                BtnStartAsr.Visibility = Visibility.Collapsed;
                BtnStopAsr.Visibility = Visibility.Visible;
            }
            private void UpdateAsrBtn_Stop()
            {
                BtnStartAsr.Visibility = Visibility.Visible;
                BtnStopAsr.Visibility = Visibility.Collapsed;
            }

            /// <summary>
            /// The start button does not start recognition itself; only the tip's confirm, through
            /// OnTipWindowConfirmBtnClicked, does.
            /// </summary>
            private void UpdateAsrBtn_StartClick()
            {
                ShowTipWindow(TipEventType.SetAsr);
            }
            private void OnBtnStartAsrClicked(object sender, RoutedEventArgs e)
            {
                UpdateAsrBtn_StartClick();
            }
            /// <summary>
            /// ShowDialog blocks until the tip closes, and Owner keeps the tip above this window.
            /// The field is cleared once the dialog returns.
            /// </summary>
            private void ShowTipWindow(TipEventType type)
            {
                tipWindow = new TipWindow(type, OnTipWindowConfirmBtnClicked);
                tipWindow.Owner = this;
                tipWindow.ShowDialog();
                tipWindow = null;
            }
            /// <summary>
            /// Close stops recognition; every other state starts it.
            /// </summary>
            private void UpdateSwitchBtn(VoiceRecognitionState state)
            {
                if (state == VoiceRecognitionState.Close)
                {
                    DestroyAsrServer();
                }
                else
                {
                    InitAsrServer();
                }
            }
            /// <summary>
            /// 开始语音识别：订阅识别结果，显示已有结果
            /// </summary>
            private void InitAsrServer()
            {
                voiceRecognitionListManager = VoiceRecognitionListManager.GetInstance();
                // Removing before adding means repeated InitAsrServer calls leave exactly one
                // subscription. Removing a handler that is not attached has no effect.
                voiceRecognitionListManager.receivedEventHandler -= OnVoiceRecognitionReceived;
                voiceRecognitionListManager.receivedEventHandler += OnVoiceRecognitionReceived;
                // A null list skips the display step but recognition still starts.
                List<VoiceRecognitionInfo> list = voiceRecognitionListManager.GetVoiceRecognitionList();
                if (list != null)
                {
                    ThreadFunc_ShowVoiceRecognitionResult(list);
                }
                AsrServerManager.GetInstance().Start();
                UpdateAsrBtn_Start();
            }
            private void DestroyAsrServer()
            {
                // Null before the first InitAsrServer; Stop and the button update run either way.
                if (voiceRecognitionListManager != null)
                {
                    voiceRecognitionListManager.receivedEventHandler -= OnVoiceRecognitionReceived;
                }
                AsrServerManager.GetInstance().Stop();
                UpdateAsrBtn_Stop();
            }
            private void OnVoiceRecognitionReceived(VoiceRecognitionEventArgs args)
            {
                // The cast expects args.data to be a VoiceRecognitionInfo; any other non-null type
                // throws InvalidCastException.
                ThreadFunc_VoiceRecognitionResult((VoiceRecognitionInfo)args.data);
            }
            /// <summary>
            /// 导出识别结果为文本文件，一条一行
            /// </summary>
            private void ExportVoiceNote()
            {
                // ShowDialog returns a nullable bool, and anything but true (Cancel or null) ends
                // the export without writing.
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "文本文件|*.txt";
                dialog.FileName = "语音笔录.txt";
                if (dialog.ShowDialog(this) != true)
                {
                    return;
                }
                StringBuilder text = new StringBuilder();
                // Lines follow the displayed order: live results newest first at the top, then the
                // stored batch. Entries that are not ListViewItems, or lack a
                // VoiceRecognitionInfo, are skipped, and an empty list writes an empty file.
                foreach (object o in LVDistinguishResult.Items)
                {
                    VoiceRecognitionInfo info = (o as ListViewItem)?.DataContext as VoiceRecognitionInfo;
                    if (info != null)
                    {
                        text.AppendLine(info.Text);
                    }
                }
                // Encoding.UTF8 writes a byte order mark at the start of the file.
                File.WriteAllText(dialog.FileName, text.ToString(), Encoding.UTF8);
            }

            private void OnLVVoiceRecKeyDown(object sender, KeyEventArgs e)
            {
                // The handler is attached only to ListViewItems created in the ThreadFunc methods,
                // so the cast normally succeeds.
                ListViewItem item = sender as ListViewItem;
                if (item == null)
                {
                    return;
                }
                // Only A and B insert the result; every other key is ignored.
                switch (e.Key)
            {
                case Key.A:
                case Key.B:
                    break;
                default:
                  return;
            }

                // Tag holds the boxed TimeStamp set when the item was created.
                ExecuteInsertFunc((long)item.Tag);
            }
            private void OnBtnInsert2Note(object sender, MouseButtonEventArgs e)
            {
                // The sender is the insert panel from the item template. Its DataContext is
                // inherited from the item.
                Panel insertPanel = sender as Panel;
                if (insertPanel == null)
                {
                    return;
                }
                VoiceRecognitionInfo info = insertPanel.DataContext as VoiceRecognitionInfo;
                if (info == null)
                {
                    return;
                }
                ExecuteInsertFunc(info.TimeStamp); 
            }

            private void OnBtnExportVoiceNoteClicked(object sender, RoutedEventArgs e)
            {
                ExportVoiceNote();
            }
        #endregion

        #region 语音串
            /// <summary>
            /// The captured list is enumerated when the dispatcher runs the delegate, on the
            /// window's thread at idle priority, not when this method is called.
            /// </summary>
            private void ThreadFunc_ShowVoiceRecognitionResult(List<VoiceRecognitionInfo> listVoiceRecognition)
            {
                // A batch is appended at the end in the given order, in one dispatcher call.
                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle,
                    new ThreadStart(() =>
                    {
                        foreach (VoiceRecognitionInfo info in listVoiceRecognition)
                        {
                            ListViewItem item = new ListViewItem
                            {
                                Style = Resources["ResultListViewItem"] as Style
                            };
                            // 260 fits inside the 280-wide result column, leaving room for the
                            // border and scrollbar.
                            item.Width = 260;
                            item.DataContext = info;
                            item.Tag = info.TimeStamp;
                            item.KeyDown += OnLVVoiceRecKeyDown;
                            LVDistinguishResult.Items.Add(item);
                        }
                    })
                );
            }
            private void ThreadFunc_VoiceRecognitionResult(VoiceRecognitionInfo info)
            {
                // BeginInvoke lets the received event come from any thread. Calls run in queue
                // order, so the last of several queued results ends up on top.
                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle,
                    new ThreadStart(() =>
                    {
                        ListViewItem item = new ListViewItem
                        {
                            Style = Resources["ResultListViewItem"] as Style
                        };
                        item.Width = 260;
                        item.DataContext = info;
                        item.Tag = info.TimeStamp;
                        item.KeyDown += OnLVVoiceRecKeyDown;
                        // A single new result goes to the top, newest first. The list is then
                        // scrolled so it is visible.
                        LVDistinguishResult.Items.Insert(0, item);

                        SelriLia.src.Common.CommonCore.setListviewScrollToTop(LVDistinguishResult);
                    })
                );
            }

        #endregion
    }
}
