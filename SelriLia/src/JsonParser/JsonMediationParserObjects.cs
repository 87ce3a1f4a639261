using System.Windows.Threading;

namespace SelriLia.JsonParser
{
    //请求
    class JsonMediationParserObjects
    {
    }
}
