/*
 * Lets the user pick a mediation situation and an optional result from two combo boxes filled from
 * MediationManager's lists, then sends the chosen code and text through EventManager while marking
 * the confirm list's items as confirming. SetMediationConfirmInfo selects the situation and result
 * that match a given code and uses isResultSelected to keep those selections from firing confirm
 * info. The result button marks all list items complete and fires the result event.
 */
using log4net;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SelriLia.Mediation
{
    /// <summary>
    /// MediationWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MediationWindow : Window
    {
        /// <summary>
        /// Suppression flag: while true, a selection change sends no confirm info. The situation
        /// handler clears it and returns; the result handler only reads it.
        /// </summary>
        private bool isResultSelected = false;

        //当前递交保存的调解结果代码
        private string situationCode="";
        private string resultCode = "";

        private MediationManager mediationManager;

        /// <summary>
        /// Bound as the ItemsSource of listMediationConfirm; the handlers change item states in
        /// place and then rebind.
        /// </summary>
        private List<MediationConfirmListItemInfo> listMediationItemInfo;

        /// <summary>
        /// Init must run before both combo initialisers, since they read options from
        /// mediationManager.
        /// </summary>
        public MediationWindow()
        {
            InitializeComponent();
            Init();
            InitMediationSituationCombo();
            InitMediationResultCombo();
            InitMediationConfirmResultList();
        }

        private void Init()
        {
            mediationManager = MediationManager.GetInstance();
            // Gives the shared manager a reference to this window.
            mediationManager.SetMediationWindow(this);
        }
        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();
        }
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
        }
        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        public void SetMediationConfirmInfo(MediationConfirmInfo info)
        {
            // Keeps the first character and appends "0", so a code such as "31" gives situation
            // code "30"; mediationCode needs at least one character or Substring throws.
            situationCode = info.mediationCode.Substring(0, 1) + "0"; //情形代码
            resultCode = info.mediationCode;  //结果代码
            // A fresh list replaces the bound one, which empties the confirm list on screen.
            listMediationItemInfo = new List<MediationConfirmListItemInfo>();
            listMediationConfirm.ItemsSource = listMediationItemInfo;
            // Set before the selections below, so their SelectionChanged handlers fire no confirm
            // info back (the situation handler clears it, so it is set again for the result).
            isResultSelected = true;

            //根据情形判别：情况按Tag选中；有对应结果选项时显示并选中结果
            foreach (ComboBoxItem item in ComboMediationSituation.Items)
            {
                if (item.Tag.ToString() == situationCode)
                    ComboMediationSituation.SelectedItem = item;
            }
            // The situation selection above may have made the result combo visible; it is hidden
            // here and shown again only when some result option's Tag equals the full code,
            // otherwise the situation alone is the start info.
            ComboMediationResult.Visibility = Visibility.Hidden;
            LabelHint.Visibility = Visibility.Hidden;
            isResultSelected = true;
            foreach (ComboBoxItem item in ComboMediationResult.Items)
            {
                if (item.Tag.ToString() == resultCode)
                {
                    ComboMediationResult.SelectedItem = item;
                    ComboMediationResult.Visibility = Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Builds the start info from the selected items (FillMediationStartInfo). It returns
        /// without firing when no situation is selected.
        /// </summary>
        private void OnBtnStartMediation(object sender, RoutedEventArgs e)
        {
            SelriLia.Log.GalriRel.WriteLog("调解按钮按下");
            MediationStartInfo msi = new MediationStartInfo();
            if (ComboMediationSituation.SelectedValue == null)
            {
                return;
            }
            FillMediationStartInfo(msi);
            // Marks each item as confirming before the info is sent.
            for (int i = 0; i < listMediationItemInfo.Count; i++)
            {
                listMediationItemInfo[i].state = (int)MediationConfirmListItemInfo.State.CONFIRMING;
            }
            // A plain List raises no change notifications and reassigning the same reference does
            // not refresh the view, so the source is cleared first to force the list to redraw
            // with the new states.
            listMediationConfirm.ItemsSource = null;
            listMediationConfirm.ItemsSource = listMediationItemInfo;

            EventManager.GetInstance().FireMediationConfirmInfo(msi);
        }
        private void OnBtnMediationResult(object sender, RoutedEventArgs e)
        {
            foreach (MediationConfirmListItemInfo item in listMediationItemInfo)
            {
                // Every item is marked complete, whether or not it was confirming.
                item.state = (int)MediationConfirmListItemInfo.State.MEDIATION_COMPLETE;
            }

            listMediationConfirm.ItemsSource = null;
            listMediationConfirm.ItemsSource = listMediationItemInfo;
            EventManager.GetInstance().FireMediationResult();
        }
        private void InitMediationConfirmResultList()
        {
            // Starts with an empty list; SetMediationConfirmInfo later replaces it.
            listMediationItemInfo = new List<MediationConfirmListItemInfo>();
            listMediationConfirm.ItemsSource = listMediationItemInfo;
        }
        /// <summary>
        /// Content is the displayed text and Tag is the code, both from the options MediationManager
        /// holds. The start info takes the Tag as code, and SetMediationConfirmInfo matches on Tag.
        /// </summary>
        private void InitMediationSituationCombo()
        {
            foreach (MediationSituationInfo info in mediationManager.GetMediationSituationList())
            {
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Content = info.situation;
                cbi.Tag = info.situationCode;
                ComboMediationSituation.Items.Add(cbi);
            }
        }
        private void InitMediationResultCombo()
        {
            ComboBoxItem cbi;

            // Blank first entry with an empty Tag: FillMediationStartInfo falls back to the
            // situation for it, and because of it the situation handler's Items.Count > 1 test
            // means at least one real result option exists.
            cbi = new ComboBoxItem();
            cbi.Content = "";
            cbi.Tag = "";
            ComboMediationResult.Items.Add(cbi);

            foreach (MediationResultInfo info in mediationManager.GetMediationResultList())
            {
                cbi = new ComboBoxItem();
                cbi.Content = info.result;
                cbi.Tag = info.resultCode;
                ComboMediationResult.Items.Add(cbi);
            }
        }

        /// <summary>
        /// The start info is the selected result option (a non-blank one, while the result combo
        /// shows), otherwise the selected situation: code from Tag, text from Content.
        /// </summary>
        private void FillMediationStartInfo(MediationStartInfo msi)
        {
            // Callers must make sure a situation is selected, since item's Tag and Content are
            // read unchecked.
            ComboBoxItem item = ComboMediationSituation.SelectedItem as ComboBoxItem;
            ComboBoxItem result = ComboMediationResult.SelectedItem as ComboBoxItem;
            if (ComboMediationResult.Visibility == Visibility.Visible && result != null && result.Tag.ToString() != "")
            {
                item = result;
            }
            msi.mediationCode = item.Tag.ToString();
            msi.mediationText = item.Content.ToString();
        }

        private void OnComboMediationResultSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores the selected option's code with a trailing comma. The blank entry leaves
            // resultCode unchanged.
            string code = (ComboMediationResult.SelectedItem as ComboBoxItem)?.Tag?.ToString();
            if (!string.IsNullOrEmpty(code))
            {
                resultCode = code + ",";
            }

            // A selection made while the flag is set, as in SetMediationConfirmInfo, stops here
            // after resultCode is updated, and the flag stays set.
            if (isResultSelected)
                return;
            MediationStartInfo msi = new MediationStartInfo();
            if (ComboMediationSituation.SelectedValue == null)
            {
                return;
            }
            // The code may be a result's code rather than the situation's, so taking its first
            // character still maps the pick back to its situation.
            FillMediationStartInfo(msi);
            // Keeps the first character and appends "0", as SetMediationConfirmInfo does.
            situationCode = msi.mediationCode.Substring(0, 1) + "0";  //情形代码

            for (int i = 0; i < listMediationItemInfo.Count; i++)
            {
                listMediationItemInfo[i].state = (int)MediationConfirmListItemInfo.State.CONFIRMING;
            }
            listMediationConfirm.ItemsSource = null;
            listMediationConfirm.ItemsSource = listMediationItemInfo;

            EventManager.GetInstance().FireMediationConfirmInfo(msi);
        }

        private void OnComboMediationSituationSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelriLia.Log.GalriRel.WriteLog("调解模式下拉框值改变");
            // Visibility is updated before the suppression check, so it applies even to selections
            // made by SetMediationConfirmInfo.
            MediationStartInfo msi = new MediationStartInfo();
            // These visibility rules must stay in line with SetMediationConfirmInfo: the result combo
            // shows when there are result options.
            ComboMediationResult.Visibility = ComboMediationResult.Items.Count > 1 ? Visibility.Visible : Visibility.Hidden;
            LabelHint.Visibility = Visibility.Hidden;
            // One-shot: the selection made by SetMediationConfirmInfo fires nothing, and clearing
            // the flag lets the next change fire.
            if (isResultSelected)
            {
                isResultSelected = false;
                return;
            }

            // The result combo keeps its earlier selection, so while it is visible and a non-blank
            // result is still selected, that result rather than the new situation becomes the
            // start info.
            FillMediationStartInfo(msi);
            for (int i = 0; i < listMediationItemInfo.Count; i++)
            {
                listMediationItemInfo[i].state = (int)MediationConfirmListItemInfo.State.CONFIRMING;
            }
            listMediationConfirm.ItemsSource = null;
            listMediationConfirm.ItemsSource = listMediationItemInfo;

            EventManager.GetInstance().FireMediationConfirmInfo(msi);
        }
    }
}
