using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using SaaSServer;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Request.SendVerCode;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using Tools;
using Xunit;

namespace SOLRITRA.Tests
{
    /// <summary>
    /// Starts the server stand-in (stubs/SaaSServer) on 127.0.0.1 with a free port and points the
    /// program's API root at it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port. The probe is stopped again so that Server can bind
        /// the same port.
        /// </summary>
        public ServerFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // seed.json is read from the test assembly's output folder, so it has to be copied
            // next to the built tests.
            Server = new Server(Path.Combine(Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location), "seed.json"));
            Server.Start(port);
            // Session.SaaSApiUrl is static, so every test in the collection uses this one server.
            Session.SaaSApiUrl = "http://127.0.0.1:" + port;
        }

        public Server Server { get; }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    /// <summary>
    /// Test classes in the "Server" collection share one ServerFixture, and xUnit runs them one
    /// after another. That keeps Reset and the static URL from being raced by parallel tests.
    /// </summary>
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }

    /// <summary>
    /// Each test starts from the seeded state, logged in as the seeded manager.
    /// </summary>
    [Collection("Server")]
    public abstract class ServerTests
    {
        protected const string StoreId = "S0001";
        protected const string StaffCode = "1001";

        protected ServerTests(ServerFixture fixture)
        {
            Server = fixture.Server;
            // Reset runs before the login, so the token is issued against the seeded state.
            Server.Reset();
            // The password goes out as the MD5 hex that ToolsTests pins down. "123456" has to
            // match the seeded manager 1001.
            var login = new InitService().StaffValidate(new StoreStaffValidateRequestDto { StoreId = StoreId, StaffCode = StaffCode, Password = EDecrypt.MD5Encrypt("123456"), IsGenerateToken = true });
            Token = login.Token;
        }

        protected Server Server { get; }
        protected string Token { get; }
        protected readonly MemberService members = new MemberService();

        /// <summary>The request with this store and the logged-in token.</summary>
        protected T Signed<T>(T request) where T : BaseRequestDto
        {
            // The same request object is changed and returned, so any StoreId or Token set by the
            // caller is overwritten.
            request.StoreId = StoreId;
            request.Token = Token;
            return request;
        }

        protected MemberListResponseDto List(string keyWord)
        {
            // Only the first page of ten matches comes back.
            return members.GetMemberList(Signed(new MemberListRequestDto { PageIndex = 1, PageSize = 10, SearchType = -1, KeyWord = keyWord }));
        }

        /// <summary>Sends the code to the phone and adds the member with it; gives the member as listed.</summary>
        protected MemberSingleDtoExtend Add(string name, string phone)
        {
            // The code is read from the server's state, so the send has to succeed before
            // EditMember.
            Assert.True(new SendVerCodeService().SendVerCodeMember(Signed(new VerCodeMemberRequestDto { PhoneNum = phone })).Status);
            var added = members.EditMember(Signed(new EditMemberRequestDto { Name = name, PhoneNum = phone, AutoGenerateCardNo = true, Sex = Sex.Female, VerCode = Server.State.VerCodes[phone], CreatorCode = StaffCode }));
            Assert.Equal("success", added.Message);
            // Single fails if the phone matches more than one member, so each test needs phones
            // that don't overlap.
            return Assert.Single(List(phone).Data);
        }

        /// <summary>A member with the pay password set and the money recharged in cash.</summary>
        protected MemberSingleDtoExtend CardMember(string name, string phone, string payPass, decimal money)
        {
            var member = Add(name, phone);
            members.EditMember(Signed(new EditMemberRequestDto { Id = member.Id, Name = member.Name, PhoneNum = member.PhoneNum, PayPass = payPass }));
            // The returned member is the snapshot listed before the recharge. Read money through
            // Balance, not from this object.
            Recharge(member, "001", TradeType.NATIVE, money);
            return member;
        }

        protected decimal Balance(MemberSingleDtoExtend member)
        {
            return members.MemberInfo(Signed(new MemberRequestDto { CardId = member.CardId })).Data.Balance;
        }

        protected MemberRechargeResponseDto Recharge(MemberSingleDtoExtend member, string payCode, TradeType tradeType, decimal money)
        {
            return members.MemberRecharge(Signed(new MemberRechargeRequestDto { MemberId = member.Id, Paycode = payCode, TradeType = tradeType, Money = money, StaffCode = StaffCode, StaffName = "张店长" }));
        }

        /// <summary>An order line of a seeded dish at its price.</summary>
        protected UnifyOrderDetailSingle100Dto Line(string dishCode, decimal number)
        {
            // First throws if the code is not among the seeded dishes.
            var dish = Server.State.Dishes.First(d => d.DishCode == dishCode);
            // Price is the base dish price. For example, Line("D002", 3) gives TotalFee 22 × 3 =
            // 66, and setting SpecCode afterwards changes neither value.
            return new UnifyOrderDetailSingle100Dto
            {
                ItemCode = dish.DishCode,
                ItemName = dish.DishName,
                Unit = dish.Unit,
                Number = number,
                Price = dish.Price,
                TotalFee = dish.Price * number,
                ProducedDepCode = dish.ProDepCode,
                ProducedDepName = dish.ProDepName,
                PrintDepCode = dish.PrtDepCode,
                PrintDepName = dish.PrtDepName,
                CanDiscount = true
            };
        }
    }
}
