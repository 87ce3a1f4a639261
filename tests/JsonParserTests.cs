using SelriLia.JsonParser;
using Xunit;

namespace SelriLia.Tests
{
    /// <summary>
    /// The parsers' default ParseObject (JsonParser, JsonParserObject, JsonGudieParser alike),
    /// through the notice parser OperationInfoHandler uses on a received speech-recognition notice.
    /// </summary>
    public class JsonParserTests
    {
        [Fact]
        public void NoticeIsFilledByNameAndBadTextIsRefused()
        {
            var notice = new JsonVoiceRecognitionMonitorObject();
            Assert.True(notice.ParseObject("{\"success\":true,\"data\":{\"operationType\":3,\"meetingId\":\"R1001\",\"name\":\"张三\",\"content\":\"我同意调解\"}}"));
            Assert.Equal("True 3 R1001 张三 我同意调解", notice.Success + " " + notice.data.operationType + " " + notice.data.meetingId + " " + notice.data.name + " " + notice.data.content);
            Assert.False(new JsonVoiceRecognitionMonitorObject().ParseObject("{\"data\":"));
        }
    }
}
