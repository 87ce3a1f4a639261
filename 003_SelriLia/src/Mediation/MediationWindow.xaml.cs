using log4net;
using NS_MESSAGE;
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
        /// Set once a confirm info has been applied. While it is set, a result-combo change only
        /// updates resultCode, and the next situation-combo change clears it without firing confirm
        /// info.
        /// </summary>
        private bool isResultSelected = false;

        //当前递交保存的调解结果代码
        private string situationCode="";
        /// <summary>
        /// Holds the full code from confirm info, or the code picked in the result combo followed
        /// by a comma.
        /// </summary>
        private string resultCode = "";

        private MediationManager mediationManager;

        private List<MediationConfirmListItemInfo> listMediationItemInfo;

        public MediationWindow()
        {
            // Must run first so the named controls exist before the init steps below touch them.
            InitializeComponent();
            Init();
            // The combos are filled before the list exists. Adding items selects nothing, so the
            // selection handlers, which iterate the list, do not run yet.
            InitMediationSituationCombo();
            InitMediationResultCombo();
            // Every handler iterates listMediationItemInfo, so it has to be non-null before any
            // user input arrives.
            InitMediationConfirmResultList();
        }

        private void Init()
        {
            mediationManager = MediationManager.GetInstance();
            mediationManager.SetMediationWindow(this);
        }
        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws unless the left button is down, so the window is only dragged while
            // it is pressed.
            if (e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();
        }
        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Puts the window into the state described by the incoming code. An empty mediationCode
        /// makes Substring(0, 1) throw, and a null one fails before any control changes.
        /// </summary>
        public void SetMediationConfirmInfo(MediationConfirmInfo info)
        {
            // Keeps only the first character and appends "0". For example, a code starting with
            // "4" gives "40", which is matched against the situation item Tag.
            situationCode = info.mediationCode.Substring(0, 1) + "0"; //情形代码
            resultCode = info.mediationCode;  //结果代码
            // Replaces and rebinds the list, so states set on earlier confirm items are dropped.
            listMediationItemInfo = new List<MediationConfirmListItemInfo>();
            listMediationConfirm.ItemsSource = listMediationItemInfo;

            //根据情形判别
            switch (info.mediationCode.Substring(0, 1))
            {
                case "1": //药物治疗
                    // Matches on Tag, not the displayed text. If no Tag matches, the current
                    // selection stays as it was.
                    foreach(ComboBoxItem item in ComboMediationSituation.Items)
                    {
                        if (item.Tag.ToString() == situationCode)
                            ComboMediationSituation.SelectedItem = item;
                    }
                    ComboMediationResult.Visibility = Visibility.Visible;
                    LabelHint.Visibility = Visibility.Hidden;
                    // The result item is matched against the whole code, not the derived situation
                    // code.
                    foreach (ComboBoxItem item in ComboMediationResult.Items)
                    {
                        if (item.Tag.ToString() == resultCode)
                            ComboMediationResult.SelectedItem = item;
                    }
                    break;
                case "2": // 转诊
                    foreach (ComboBoxItem item in ComboMediationSituation.Items)
                    {
                        if (item.Tag.ToString() == situationCode)
                            ComboMediationSituation.SelectedItem = item;
                    }
                    ComboMediationResult.Visibility = Visibility.Hidden;
                    LabelHint.Visibility = Visibility.Hidden;
                    break;
                case "3": // 其他治疗
                    foreach (ComboBoxItem item in ComboMediationSituation.Items)
                    {
                        if (item.Tag.ToString() == situationCode)
                            ComboMediationSituation.SelectedItem = item;
                    }
                    ComboMediationResult.Visibility = Visibility.Hidden;
                    LabelHint.Visibility = Visibility.Hidden;
                    break;
                case "4": // 会诊
                    foreach (ComboBoxItem item in ComboMediationSituation.Items)
                    {
                        if (item.Tag.ToString() == situationCode)
                            ComboMediationSituation.SelectedItem = item;
                    }
                    ComboMediationResult.Visibility = Visibility.Visible;
                    LabelHint.Visibility = Visibility.Hidden;
                    foreach (ComboBoxItem item in ComboMediationResult.Items)
                    {
                        if (item.Tag.ToString() == resultCode)
                            ComboMediationResult.SelectedItem = item;
                    }
                    break;
                case "5": // 辅助治疗
                    foreach (ComboBoxItem item in ComboMediationSituation.Items)
                    {
                        if (item.Tag.ToString() == situationCode)
                            ComboMediationSituation.SelectedItem = item;
                    }

                    ComboMediationResult.Visibility = Visibility.Visible;
                    LabelHint.Visibility = Visibility.Visible;
                    foreach (ComboBoxItem item in ComboMediationResult.Items)
                    {
                        if (item.Tag.ToString() == resultCode)
                            ComboMediationResult.SelectedItem = item;
                    }
                    break;
                case "6": // 其他处理
                    foreach (ComboBoxItem item in ComboMediationSituation.Items)
                    {
                        if (item.Tag.ToString() == situationCode)
                            ComboMediationSituation.SelectedItem = item;
                    }
                    ComboMediationResult.Visibility = Visibility.Hidden;
                    LabelHint.Visibility = Visibility.Hidden;
                    break;
                // An unknown leading character hides both extra controls and selects nothing.
                default:
                    ComboMediationResult.Visibility = Visibility.Hidden;
                    LabelHint.Visibility = Visibility.Hidden;
                    break;
            }
            // Set only after the selections above are made.
            isResultSelected = true;
        }
        /// <summary>
        /// Builds the start info from the displayed text of the selected items, because
        /// SelectedValuePath is Content. It returns without firing when no situation is selected.
        /// </summary>
        private void OnBtnStartMediation(object sender, RoutedEventArgs e)
        {
            LogUtil.DebugInfo("调解按钮按下");
            MediationStartInfo msi = new MediationStartInfo();
            if (ComboMediationSituation.SelectedValue == null)
            {
                return;
            }
            // The drug and consultation branches read the result combo's SelectedValue, so an item
            // must be selected there.
            if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIATION_TYPE_DRUG_THERAPY)  // 药物治疗类
            {
                if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_PRIMARY)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_DRUG_THERAPY_PRIMARY;
                    msi.mediationText = mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_PRIMARY;
                }
                else if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_ADVANCED)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_DRUG_THERAPY_ADVANCED;
                    msi.mediationText = mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_ADVANCED;
                }
                else if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_DEPARTMENTS)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_DRUG_THERAPY_DEPARTMENTS;
                    msi.mediationText = mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_DEPARTMENTS;
                }
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAIOTN_SITUATION_REFERRAL) //转诊
            {
                msi.mediationCode = mediationManager.MEDIAITON_REFERRAL;
                msi.mediationText = mediationManager.MEDIAIOTN_SITUATION_REFERRAL;
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAITON_OTHER_THERAPY)   //其他治疗
            {
                msi.mediationCode = mediationManager.MEDIAITON_OTHER_THERAPY;
                msi.mediationText = mediationManager.MEDIAITON_OTHER_THERAPY;
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAIOTN_SITUATION_CONSULTATION) // 会诊类
            {
                if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_CONSULTATION_RESULT_IMMEDIATE)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_CONSULTATION_IMMEDIATE;
                    msi.mediationText = mediationManager.MEDIAITON_CONSULTATION_RESULT_IMMEDIATE;
                }
                else if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_CONSULTATION_RESULT_REMOTE)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_CONSULTATION_REMOTE;
                    msi.mediationText = mediationManager.MEDIAITON_CONSULTATION_RESULT_REMOTE;
                }
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAITON_AUXILIARY_THERAPY)    // 辅助治疗类
            {
                msi.mediationCode = mediationManager.MEDIAITON_AUXILIARY_THERAPY_INSPECTION;
                msi.mediationText = mediationManager.MEDIAITON_AUXILIARY_THERAPY_RESULT;
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAITON_OTHER_TREATMENT)
            {
                msi.mediationCode = mediationManager.MEDIAITON_OTHER_TREATMENT;
                msi.mediationText = mediationManager.MEDIAITON_OTHER_TREATMENT;
            }
            // Marks every confirm item with state 1 before the start info is sent.
            for (int i = 0; i < listMediationItemInfo.Count; i++)
            {
                listMediationItemInfo[i].state = 1;
            }
            // List<T> raises no change notifications, and assigning the same instance again is
            // ignored. Clearing ItemsSource first makes the ListView re-read the items.
            listMediationConfirm.ItemsSource = null;
            listMediationConfirm.ItemsSource = listMediationItemInfo;

            // If no branch matched, the info is still fired with its fields unset.
            EventManager.GetInstance().FireMediationConfirmInfo(msi);
        }
        /// <summary>
        /// Marks all items complete and signals the final result. No result data is passed with
        /// this event.
        /// </summary>
        private void OnBtnMediationResult(object sender, RoutedEventArgs e)
        {
            foreach (MediationConfirmListItemInfo item in listMediationItemInfo)
            {
                item.state = (int)MediationConfirmListItemInfo.State.MEDIATION_COMPLETE;
            }

            listMediationConfirm.ItemsSource = null;
            listMediationConfirm.ItemsSource = listMediationItemInfo;
            EventManager.GetInstance().FireMediationResult();
        }
        private void InitMediationConfirmResultList()
        {
            listMediationItemInfo = new List<MediationConfirmListItemInfo>();
            listMediationConfirm.ItemsSource = listMediationItemInfo;
        }
        /// <summary>
        /// Content is the displayed text and Tag is the code. The handlers switch on Content, and
        /// SetMediationConfirmInfo matches on Tag.
        /// </summary>
        private void InitMediationSituationCombo()
        {
            ComboBoxItem cbi;
            cbi = new ComboBoxItem();
            cbi.Content = MediationManager.MEDIATION_SITUATION_DRUG_THERAPY;
            cbi.Tag = MediationManager.MEDIATION_SITUATION_DRUG_THERAPY_CODE;
            ComboMediationSituation.Items.Add(cbi);

            cbi = new ComboBoxItem();
            cbi.Content = MediationManager.MEDIATION_SITUATION_REFERRAL;
            cbi.Tag = MediationManager.MEDIATION_SITUATION_REFERRAL_CODE;
            ComboMediationSituation.Items.Add(cbi);

            cbi = new ComboBoxItem();
            cbi.Content = MediationManager.MEDIATION_SITUATION_OTHER_THERAPY;
            cbi.Tag = MediationManager.MEDIATION_SITUATION_OTHER_THERAPY_CODE;
            ComboMediationSituation.Items.Add(cbi);

            cbi = new ComboBoxItem();
            cbi.Content = MediationManager.MEDIATION_SITUATION_CONSULTATION;
            cbi.Tag = MediationManager.MEDIATION_SITUATION_CONSULTATION_CODE;
            ComboMediationSituation.Items.Add(cbi);

            cbi = new ComboBoxItem();
            cbi.Content = MediationManager.MEDIATION_SITUATION_AUXILIARY_THERAPY;
            cbi.Tag = MediationManager.MEDIATION_SITUATION_AUXILIARY_THERAPY_CODE;
            ComboMediationSituation.Items.Add(cbi);

            cbi = new ComboBoxItem();
            cbi.Content = MediationManager.MEDIATION_SITUATION_OTHER_TREATMENT;
            cbi.Tag = MediationManager.MEDIATION_SITUATION_OTHER_TREATMENT_CODE;
            ComboMediationSituation.Items.Add(cbi);
        }
        private void InitMediationResultCombo()
        {
            ComboBoxItem cbi;

            // The blank first entry lets the result combo show no choice.
            cbi = new ComboBoxItem();
            cbi.Content = "";
            cbi.Tag = "";
            ComboMediationResult.Items.Add(cbi);

            cbi = new ComboBoxItem();
            cbi.Content = MediationManager.MEDIATION_RESULT_PRIMARY_READMISSION;
            cbi.Tag = MediationManager.MEDIATION_RESULT_PRIMARY_READMISSION_CODE;
            ComboMediationResult.Items.Add(cbi);

            cbi = new ComboBoxItem();
            cbi.Content = MediationManager.MEDIATION_RESULT_ADVANCED_READMISSION;
            cbi.Tag = MediationManager.MEDIATION_RESULT_ADVANCED_READMISSION_CODE;
            ComboMediationResult.Items.Add(cbi);

            cbi = new ComboBoxItem();
            cbi.Content = MediationManager.MEDIATION_RESULT_DEPARTMENTS_READMISSION;
            cbi.Tag = MediationManager.MEDIATION_RESULT_DEPARTMENTS_READMISSION_CODE;
            ComboMediationResult.Items.Add(cbi);

            cbi = new ComboBoxItem();
            cbi.Content = MediationManager.MEDIATION_RESULT_CONSULTATION_SUCCESS;
            cbi.Tag = MediationManager.MEDIATION_RESULT_CONSULTATION_SUCCESS_CODE;
            ComboMediationResult.Items.Add(cbi);

            cbi = new ComboBoxItem();
            cbi.Content = MediationManager.MEDIATION_RESULT_CONSULTATION_FAIL;
            cbi.Tag = MediationManager.MEDIATION_RESULT_CONSULTATION_FAIL_CODE;
            ComboMediationResult.Items.Add(cbi);
        }

        private void OnComboMediationResultSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Switches on the displayed text and stores the matching code with a trailing comma.
            // Text that matches no case leaves resultCode unchanged.
            switch (ComboMediationResult.SelectedValue.ToString())
            {
                case MediationManager.MEDIATION_RESULT_PRIMARY_READMISSION:
                    resultCode= MediationManager.MEDIATION_RESULT_PRIMARY_READMISSION_CODE + ",";
                    break;
                case MediationManager.MEDIATION_RESULT_ADVANCED_READMISSION:
                    resultCode = MediationManager.MEDIATION_RESULT_ADVANCED_READMISSION_CODE + ",";
                    break;
                case MediationManager.MEDIATION_RESULT_DEPARTMENTS_READMISSION:
                    resultCode = MediationManager.MEDIATION_RESULT_DEPARTMENTS_READMISSION_CODE + ",";
                    break;
                case MediationManager.MEDIATION_RESULT_CONSULTATION_SUCCESS:
                    resultCode = MediationManager.MEDIATION_RESULT_CONSULTATION_SUCCESS_CODE + ",";
                    break;
                case MediationManager.MEDIATION_RESULT_CONSULTATION_FAIL:
                    resultCode = MediationManager.MEDIATION_RESULT_CONSULTATION_FAIL_CODE + ",";
                    break;
                default:
                    break;
            }

            // The flag is not cleared here. Only the situation handler resets it, so result
            // changes stay silent until a situation change happens.
            if (isResultSelected)
                return;
            MediationStartInfo msi = new MediationStartInfo();
            if (ComboMediationSituation.SelectedValue == null)
            {
                return;
            }
            if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIATION_TYPE_DRUG_THERAPY)  // 药物治疗类
            {
                if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_PRIMARY)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_DRUG_THERAPY_PRIMARY;
                    msi.mediationText = mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_PRIMARY;
                }
                else if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_ADVANCED)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_DRUG_THERAPY_ADVANCED;
                    msi.mediationText = mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_ADVANCED;
                }
                else if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_DEPARTMENTS)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_DRUG_THERAPY_DEPARTMENTS;
                    msi.mediationText = mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_DEPARTMENTS;
                }
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAIOTN_SITUATION_REFERRAL) //转诊
            {
                msi.mediationCode = mediationManager.MEDIAITON_REFERRAL;
                msi.mediationText = mediationManager.MEDIAIOTN_SITUATION_REFERRAL;
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAITON_OTHER_THERAPY)   //其他治疗
            {
                msi.mediationCode = mediationManager.MEDIAITON_OTHER_THERAPY;
                msi.mediationText = mediationManager.MEDIAITON_OTHER_THERAPY;
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAIOTN_SITUATION_CONSULTATION) // 会诊类
            {
                if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_CONSULTATION_RESULT_IMMEDIATE)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_CONSULTATION_IMMEDIATE;
                    msi.mediationText = mediationManager.MEDIAITON_CONSULTATION_RESULT_IMMEDIATE;
                }
                else if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_CONSULTATION_RESULT_REMOTE)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_CONSULTATION_REMOTE;
                    msi.mediationText = mediationManager.MEDIAITON_CONSULTATION_RESULT_REMOTE;
                }
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAITON_AUXILIARY_THERAPY)    // 辅助治疗类
            {
                msi.mediationCode = mediationManager.MEDIAITON_AUXILIARY_THERAPY;
                msi.mediationText = mediationManager.MEDIAITON_AUXILIARY_THERAPY_RESULT;
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAITON_OTHER_TREATMENT)
            {
                msi.mediationCode = mediationManager.MEDIAITON_OTHER_TREATMENT;
                msi.mediationText = mediationManager.MEDIAITON_OTHER_TREATMENT;
            }
            // Keeps the first four characters and appends "0". For example, "12345" gives "12340".
            // The code must have at least four characters, and if no branch matched above it may
            // be unset.
            situationCode = msi.mediationCode.Substring(0, 4) + "0";  //情形代码

            for (int i = 0; i < listMediationItemInfo.Count; i++)
            {
                listMediationItemInfo[i].state = 1;
            }
            listMediationConfirm.ItemsSource = null;
            listMediationConfirm.ItemsSource = listMediationItemInfo;

            EventManager.GetInstance().FireMediationConfirmInfo(msi);
        }

        private void OnComboMediationSituationSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LogUtil.DebugInfo("调解模式下拉框值改变");
            MediationStartInfo msi = new MediationStartInfo();
            // These visibility rules must stay in line with the switch in SetMediationConfirmInfo.
            switch (ComboMediationSituation.SelectedValue.ToString())
            {
                case MediationManager.MEDIATION_SITUATION_DRUG_THERAPY:
                    ComboMediationResult.Visibility = Visibility.Visible;
                    LabelHint.Visibility = Visibility.Hidden;
                    break;
                case MediationManager.MEDIATION_SITUATION_REFERRAL:
                    ComboMediationResult.Visibility = Visibility.Hidden;
                    LabelHint.Visibility = Visibility.Hidden;
                    break;
                case MediationManager.MEDIATION_SITUATION_OTHER_THERAPY:
                    ComboMediationResult.Visibility = Visibility.Hidden;
                    LabelHint.Visibility = Visibility.Hidden;
                    break;
                case MediationManager.MEDIATION_SITUATION_CONSULTATION:
                    ComboMediationResult.Visibility = Visibility.Visible;
                    LabelHint.Visibility = Visibility.Hidden;
                    break;
                case MediationManager.MEDIATION_SITUATION_AUXILIARY_THERAPY:
                    ComboMediationResult.Visibility = Visibility.Visible;
                    LabelHint.Visibility = Visibility.Visible;
                    break;
                case MediationManager.MEDIATION_SITUATION_OTHER_TREATMENT:
                    ComboMediationResult.Visibility = Visibility.Hidden;
                    LabelHint.Visibility = Visibility.Hidden;
                    break;
                default:
                    ComboMediationResult.Visibility = Visibility.Hidden;
                    LabelHint.Visibility = Visibility.Hidden;
                    break;
            }
            // The first situation change after confirm info is applied only adjusts visibility.
            // Clearing the flag lets later user changes fire confirm info.
            if (isResultSelected)
            {
                isResultSelected = false;
                return;
            }

            // This reads whatever the result combo currently shows, which may have been chosen
            // under a different situation.
            if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIATION_TYPE_DRUG_THERAPY)  // 药物治疗类
            {
                if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_PRIMARY)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_DRUG_THERAPY_PRIMARY;
                    msi.mediationText = mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_PRIMARY;
                }
                else if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_ADVANCED)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_DRUG_THERAPY_ADVANCED;
                    msi.mediationText = mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_ADVANCED;
                }
                else if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_DEPARTMENTS)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_DRUG_THERAPY_DEPARTMENTS;
                    msi.mediationText = mediationManager.MEDIAITON_DRUG_THERAPY_RESULT_DEPARTMENTS;
                }
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAIOTN_SITUATION_REFERRAL) //转诊
            {
                msi.mediationCode = mediationManager.MEDIAITON_REFERRAL;
                msi.mediationText = mediationManager.MEDIAIOTN_SITUATION_REFERRAL;
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAITON_OTHER_THERAPY)   //其他治疗
            {
                msi.mediationCode = mediationManager.MEDIAITON_OTHER_THERAPY;
                msi.mediationText = mediationManager.MEDIAITON_OTHER_THERAPY;
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAIOTN_SITUATION_CONSULTATION) // 会诊类
            {
                if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_CONSULTATION_RESULT_IMMEDIATE)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_CONSULTATION_IMMEDIATE;
                    msi.mediationText = mediationManager.MEDIAITON_CONSULTATION_RESULT_IMMEDIATE;
                }
                else if (ComboMediationResult.SelectedValue.ToString() == mediationManager.MEDIAITON_CONSULTATION_RESULT_REMOTE)
                {
                    msi.mediationCode = mediationManager.MEDIAITON_CONSULTATION_REMOTE;
                    msi.mediationText = mediationManager.MEDIAITON_CONSULTATION_RESULT_REMOTE;
                }
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAITON_AUXILIARY_THERAPY)    // 辅助治疗类
            {
                msi.mediationCode = mediationManager.MEDIAITON_AUXILIARY_THERAPY;
                msi.mediationText = mediationManager.MEDIAITON_AUXILIARY_THERAPY_RESULT;
            }
            else if (ComboMediationSituation.SelectedValue.ToString() == mediationManager.MEDIAITON_OTHER_TREATMENT)
            {
                msi.mediationCode = mediationManager.MEDIAITON_OTHER_TREATMENT;
                msi.mediationText = mediationManager.MEDIAITON_OTHER_TREATMENT;
            }

            // Uses the same state value as the start button before firing.
            for (int i = 0; i < listMediationItemInfo.Count; i++)
            {
                listMediationItemInfo[i].state = 1;
            }
            listMediationConfirm.ItemsSource = null;
            listMediationConfirm.ItemsSource = listMediationItemInfo;

            EventManager.GetInstance().FireMediationConfirmInfo(msi);
        }
    }
}
