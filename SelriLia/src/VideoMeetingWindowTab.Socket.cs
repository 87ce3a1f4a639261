using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using SelriLia.Enum;
using SelriLia.JsonParam;
using SelriLia.JsonParser;
using SelriLia.MessageBus;
using SelriLia.src.Models.Socket;
using SelriLia.User;

namespace SelriLia
{
    public partial class VideoMeetingWindowTab
    {
        /// <summary>
        /// 庭审信令（CSSocketService 经消息总线投递）：按消息类型交给对应的处理类，在界面线程执行
        /// </summary>
        private void OnSocketMessage(MessageArgs args)
        {
            // Stays null for message types not listed below, so those are dropped and nothing is
            // queued on the dispatcher.
            Action handle = null;
            switch (args.msgType)
            {
                case MessageType.MSG_Socket_NEW_FILE_UPLOAD:
                    // The payload casts run here on the bus thread, before BeginInvoke: a payload
                    // of another type throws here rather than on the UI thread.
                    handle = new NewFileUploadHandler { window = this, Data = (JsonEvidenceFileInfo)args.data }.Handle;
                    break;
                case MessageType.MSG_Socket_REPLY_MARK_APPLY:
                    handle = new MarkEmpowermentHandler { window = this, Data = (JsonSocketCommentResParam)args.data }.Handle;
                    break;
                case MessageType.MSG_Socket_ORIENTATE_FILE:
                    JsonSocketFileMarkTarget target = (JsonSocketFileMarkTarget)args.data;
                    // Only the payload is taken now; the lookup in the evidence lists runs later
                    // on the UI thread.
                    handle = () => ShowRemoteEvidence(target);
                    break;
                case MessageType.MSG_Socket_POST_MARK:
                    handle = new PostMarkHandler { window = this, PointData = (JsonSocketMarkPosParam)args.data }.Handle;
                    break;
                case MessageType.MSG_Socket_POST_CLEAR_MARK:
                    handle = new ClearMarkHandler { window = this, Data = (JsonSocketCommentClearParam)args.data }.Handle;
                    break;
                case MessageType.MSG_Socket_VOICE_RECOGNIZE:
                    JsonSocketReceiveMessageInfo info = (JsonSocketReceiveMessageInfo)args.data;
                    handle = () =>
                    {
                        // 发言人按姓名与身份在与会人员中查找（颜色与排序取其分组）
                        RoomUser usr = userManager.listUsers?.FirstOrDefault(u => u.name == info.name && u.title == info.title) ?? new RoomUser();
                        new VoiceRecognizeHandler { window = this, title = info.title, name = info.name, content = info.content, usr = usr, judgeAssistant = info.JudgeAssistant }.Handle();
                    };
                    break;
                case MessageType.MSG_Socket_JUDGE_SIGNATURE_SIGN:
                    handle = new SignatureMessageHandler { window = this, Data = (JsonSignatureSignParamObject)args.data }.Handle;
                    break;
                case MessageType.MSG_Socket_ATTESTOR_QUIT:
                    handle = new LitigantRemovedHandler { window = this, Data = (JsonLitigantParamObject)args.data }.Handle;
                    break;
                case MessageType.MSG_Socket_REPLY_SHARE_APPLY:
                    handle = new ShareEmpowermentHandler { window = this, Data = (JsonSocketCommentResParam)args.data }.Handle;
                    break;
                case MessageType.MSG_Socket_JUDGE_CALL_ATTESTOR:
                    // mtgInfo is read when the message arrives, not when the handler runs on the
                    // UI thread.
                    handle = new JudgeCallAttestorHandler { window = this, mtgInfo = mtgInfoManager.mtgInfo, Data = (JsonJudgeCallAttestorParamObject)args.data }.Handle;
                    break;
                case MessageType.MSG_Socket_END_SCREEN_SHARE:
                    handle = new EndScreenShareHandler { window = this, Data = (JsonSocketCommentClearParam)args.data }.Handle;
                    break;
            }
            if (handle != null)
            {
                // Queued asynchronously at Normal priority, so handlers run on the UI thread in
                // the order the messages arrived.
                Dispatcher.BeginInvoke(handle);
            }
        }

        /// <summary>
        /// 对方定位到某份证据的某一页：在本方列表中找到该证据（EvidenceStorageIdMatcher）并显示同一页
        /// </summary>
        private void ShowRemoteEvidence(JsonSocketFileMarkTarget target)
        {
            AscriptionType type = (AscriptionType)target.type;
            // Every type other than Plaintiff goes to the BgAllListData list.
            ObservableCollection<VideoMeetingWindow.EvidenceItem> list = type == AscriptionType.Plaintiff ? YgAllListData : BgAllListData;
            VideoMeetingWindow.EvidenceItem item = list.FirstOrDefault(new EvidenceStorageIdMatcher { storageId = target.storageId }.IsMatch);
            // An evidence item that is not in the local list is ignored without notice.
            if (item != null)
            {
                SetSelectedItem(type, item.storageId, item.FileNo, item.FileName, target.imageIndex, target.angle, item.ChildCount);
            }
        }
    }
}
