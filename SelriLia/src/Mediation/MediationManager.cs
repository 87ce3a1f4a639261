/*
 * A single shared manager holds the meeting and participant IDs, the current mediation status and
 * three lists of mediation data. Its constructor subscribes to EventManager: a confirm request
 * sets the status to Confirm and raises Start, and a result sets it to Result and raises Finish.
 * UserConfirm records a participant's answer and raises UserConfirm. Every event passes through
 * OnMediationEvent, which hands coded confirmations to the registered window before notifying
 * eventHandler subscribers.
 */
using System.Collections.Generic;
using SelriLia.MessageBus;
using SelriLia.JsonParser;

namespace SelriLia.Mediation
{
    /// <summary>
    /// In the shown code, data is the MediationConfirmInfo for Start and UserConfirm events and is
    /// left null for Finish.
    /// </summary>
    public class MediationEventArgs
    {
        public MediationEvent eventType;
        public object data;
    }

    internal class MediationManager
    {
        /// <summary>
        /// The volatile field and the lock object support a double-checked lazy singleton.
        /// </summary>
        private static volatile MediationManager _instance;
        private static readonly object _lockHelper = new object();
        private bool _isInit = false;
        private bool isInitMessage = false;
        private string _meetingId;
        private string _participantId;
        private MediationStatus _mediationStatus = MediationStatus.None;
        public delegate void MediationEventHandler(MediationEventArgs args);
        public event MediationEventHandler eventHandler;
        /// <summary>
        /// UserConfirm keeps one entry per userId here, but callers that add through
        /// GetMediationConfirmResultList bypass that rule.
        /// </summary>
        private List<MediationConfirmInfo> listMediationConfirmInfo = new List<MediationConfirmInfo>();
        private List<MediationSituationInfo> listMediationSituationInfo = new List<MediationSituationInfo>();
        private List<MediationResultInfo> listMediationResultInfo = new List<MediationResultInfo>();


        public string meetingId
        {
            get
            {
                return _meetingId;
            }
            set
            {
                _meetingId = value;
            }
        }

        public string ParticipantId
        {
            get
            {
                return _participantId;
            }
            set
            {
                _participantId = value;
            }
        }

        public MediationStatus MediationStatus
        {
            get
            {
                return _mediationStatus;
            }
            set
            {
                _mediationStatus = value;
            }
        }

        public bool IsInit
        {
            get { return _isInit; }
            set { _isInit = value; }
        }

        /// <summary>
        /// May stay null; OnMediationEvent then skips the window and only raises eventHandler.
        /// </summary>
        private MediationWindow mediationWindow;

        public static MediationManager GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                    {
                        // The second null check inside the lock stops two racing threads from each
                        // building an instance, which would subscribe the EventManager handlers
                        // twice.
                        _instance = new MediationManager();
                    }
                }
            }
            return _instance;
        }

        private MediationManager()
        {
            // 调解界面发起确认、提交结果
            EventManager.GetInstance().MediationConfirmInfoFired += info =>
            {
                // The status is set before the event is raised, so subscribers that read
                // MediationStatus already see Confirm (or Result in the handler below).
                MediationStatus = MediationStatus.Confirm;
                OnMediationEvent(new MediationEventArgs { eventType = MediationEvent.Start, data = info });
            };
            EventManager.GetInstance().MediationResultFired += () =>
            {
                MediationStatus = MediationStatus.Result;
                OnMediationEvent(new MediationEventArgs { eventType = MediationEvent.Finish });
            };
        }

        public void SetMediationWindow(MediationWindow window)
        {
            // Passing null stops confirmations from being forwarded to a window.
            mediationWindow = window;
        }

        /// <summary>
        /// 当事人确认结果：记入确认列表（每人一条）并通知
        /// </summary>
        public void UserConfirm(MediationConfirmInfo info)
        {
            // Removing by userId first keeps one answer per participant: if user "A" agrees and
            // then disagrees, only the disagree entry remains, at the end of the list.
            listMediationConfirmInfo.RemoveAll(i => i.userId == info.userId);
            listMediationConfirmInfo.Add(info);
            OnMediationEvent(new MediationEventArgs { eventType = MediationEvent.UserConfirm, data = info });
        }

        public void Init(string meetingId, string participantId)
        {
            // Both IDs are set on the main thread, so code that reads them right after Init
            // returns may still see the old values.
            ConfWindow.RunOnMainThread(() =>
            {
                this.meetingId = meetingId;
                this.ParticipantId = participantId;
            }, 0);
        }

        /// <summary>
        /// The live list is returned, not a copy, so callers that add or remove items change the
        /// manager's own state.
        /// </summary>
        public List<MediationConfirmInfo> GetMediationConfirmResultList()
        {
            return listMediationConfirmInfo;
        }

        public List<MediationSituationInfo> GetMediationSituationList()
        {
            return listMediationSituationInfo;
        }

        public List<MediationResultInfo> GetMediationResultList()
        {
            return listMediationResultInfo;
        }

        /// <summary>
        /// The window is updated before subscribers run, so a handler that reads the window sees
        /// the new confirmation.
        /// </summary>
        private void OnMediationEvent(MediationEventArgs args)
        {
            // 带结果代码的确认交给调解界面显示
            if (args.eventType == MediationEvent.UserConfirm && mediationWindow != null
                && !string.IsNullOrEmpty((args.data as MediationConfirmInfo)?.mediationCode))
            {
                mediationWindow.SetMediationConfirmInfo((MediationConfirmInfo)args.data);
            }
            // With no subscribers the null-conditional call does nothing, so events raised before
            // anyone subscribes are dropped.
            eventHandler?.Invoke(args);
        }

        private MediationStatus InterfaceParam2MediationStatus(string param)
        {
            // Only "8" and "16" map to a real status. "0", null and any other text all give None,
            // so unknown codes never raise an error.
            if (string.Compare(param, "0") == 0)
            {
                return MediationStatus.None;
            }
            else if (string.Compare(param, "8") == 0)
            {
                return MediationStatus.Confirm;
            }
            else if (string.Compare(param, "16") == 0)
            {
                return MediationStatus.Result;
            }
            else
            {
                return MediationStatus.None;
            }

        }

    }
}
