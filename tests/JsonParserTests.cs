using SelriLia.JsonParser;
using Xunit;

namespace SelriLia.Tests
{
    /// <summary>
    /// The parsers' default ParseObject (JsonParser, JsonParserObject, JsonGudieParser alike),
    /// through the notice parser OperationInfoHandler uses on a received speech-recognition notice,
    /// and a hearing's info as the server sends it.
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

        [Fact]
        public void MeetingInfoTakesTheSourceAsItsTextCode()
        {
            var info = new JsonmeetingInfoObject();
            Assert.True(info.ParseObject("{\"Data\":{\"reserveId\":\"R1001\",\"Source\":\"web\"}}"));
            Assert.Equal("R1001 web", info.Data.reserveId + " " + info.Data.Source);
        }
    }
}
