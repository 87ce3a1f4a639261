// Stand-in for AsrProvider.Model.Author of the speech engine's pipe client library: the licence credentials a session starts with.
namespace AsrProvider.Model
{
    public class Author
    {
        public string app_id { get; }
        public string pub_key { get; }
        public string pri_key { get; }
        public string license_id { get; }
        public string hardwareinfo { get; }

        public Author(string app_id, string pub_key, string pri_key, string license_id, string hardwareinfo)
        {
            this.app_id = app_id;
            this.pub_key = pub_key;
            this.pri_key = pri_key;
            this.license_id = license_id;
            this.hardwareinfo = hardwareinfo;
        }
    }
}
