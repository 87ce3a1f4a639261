/*
 * Chat history shapes: ChatRecordInfoData, returned by GetChatRecord, holds a reserve id and a
 * list of ChatMessageList entries whose fields bind to camelCase JSON keys and default to empty
 * strings when a key is missing.
 */
using SelriLia.Service.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace SelriLia.Service.Model
{
    // 消息体
    public class ChatMessageList
    {
         [JsonProperty("sender")]
         public String Sender = "";
         [JsonProperty("senderId")]
         public String SenderId ="";
         [JsonProperty("receiver")]
         public String Receiver = "";
         [JsonProperty("receiverId")]
         public String ReceiverId = "";
         [JsonProperty("content")]
         public String Content = "";
    }

    // 消息详情
    public class ChatRecordInfoData
    {
        public List<ChatMessageList> MessageList ;
        public String ReserveId = "";

        public ChatRecordInfoData()
        {
            // Created here so an empty history has zero messages rather than a null list.
            MessageList = new List<ChatMessageList>(); 
        }
    }
}
