using System.Threading.Tasks;
using SelriLia.Login;
using SelriLia.Meeting;
using SelriLia.MeetingList;
using SelriLia.Service;
using Xunit;

namespace SelriLia.Tests
{
    /// <summary>
    /// The meeting list's refresh through MeetingListManager and the join that follows the list,
    /// against stubs/CourtServer: account 13800000002 is participant P2 of hearing R1001.
    /// </summary>
    [Collection(CourtServerFixture.Collection)]
    public class MeetingListTests
    {
        private const string Account = "13800000002";
        private const string Password = "654321";
        private readonly CourtServerFixture server;

        public MeetingListTests(CourtServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void ExpiredTokenOnTheListSendsTheUserBackToLogin()
        {
            // MainLoginWindow answers TokeninvalidEvent with HandleConnectionLost, which returns to
            // the login page (checked by reading).
            IoContainer.Register<IDataService>(server.Service);
            LoginManager.GetInstance().SetAccount(Account);
            DataService.PasswordToken = "expired";
            bool invalid = false;
            MeetingListManager.TokenInvalidEvent handler = () => invalid = true;
            MeetingListManager.GetInstance().TokeninvalidEvent += handler;
            Assert.False(MeetingListManager.GetInstance().InitMeetingListInfo());
            MeetingListManager.GetInstance().TokeninvalidEvent -= handler;
            Assert.True(invalid);
        }

        [Fact]
        public async Task RefusedJoinIsNotEntered()
        {
            // CallRemoteMeeting's steps for a listed hearing: the user's part from the server's
            // detail, then the join. The account's session ends on the server in between, so the
            // join is refused: joined is false and the enter window shows its hint (checked by reading).
            DataService service = server.Service;
            DataService.PasswordToken = (await server.PasswordGrant(Account, Password)).AccessToken;
            MeetingInfo info = MeetingInitializer.Build(new MeetingInfo { ReserveId = "R1001" }, await service.GetMeetingInfo(Account), Account, "");
            Assert.Equal("P2 李四 9001", info.currentId + " " + info.currentName + " " + info.PlatInfo.ainemoNumber);
            Assert.True(await service.Logout(Account));
            Assert.False(await service.JoinMeeting(info.ReserveId, info.currentId));
        }
    }
}
