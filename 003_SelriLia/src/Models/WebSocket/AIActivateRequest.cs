namespace SelriLia.src.Models.WebSocket
{
    class AIActivateRequest
    {
        public AIActivateRequest()
        {
        }
        /// <summary>
        /// This object is embedded as author in recognition and hotword requests, so every field
        /// here, including pri_key, is sent with them.
        /// </summary>
        public string license_id { get; set; }
        public string app_id { get; set; }
        public string pub_key { get; set; }
        public string pri_key { get; set; }
        public string hardwareinfo { get; set; }
        public string asrServerHost { get; set; }
    }
}
