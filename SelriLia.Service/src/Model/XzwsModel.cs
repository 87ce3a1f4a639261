/*
 * File entry from GetXzwsList, bound to camelCase JSON keys. It raises PropertyChanged only for
 * IsUploading, so a bound UI sees upload state changes but not edits to the other properties.
 */
using SelriLia.Service.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SelriLia.Service.Model
{
    public class XzwsModel:INotifyPropertyChanged
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("suffix")]
        public string Suffix { get; set; }

        [JsonProperty("groupId")]
        public string GroupId { get; set; }

        [JsonProperty("participantId")]
        public string ParticipantId { get; set; }

        /// <summary>
        /// Not serialized from any key; local state only.
        /// </summary>
        private bool _isUploading = false;

        public bool IsUploading
        {
            get { return _isUploading; }
            set
            {
                // Returns early on an equal value so listeners get no event when nothing changed.
                if (Equals(_isUploading, value)) return;
                _isUploading = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in "IsUploading" when called from the setter; with no
            // subscribers nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
