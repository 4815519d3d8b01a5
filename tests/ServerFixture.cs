using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using SaaSServer;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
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
        public ServerFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new Server(Path.Combine(Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location), "seed.json"));
            Server.Start(port);
            Session.SaaSApiUrl = "http://127.0.0.1:" + port;
        }

        public Server Server { get; }

        public void Dispose()
        {
            Server.Stop();
        }
    }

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
            Server.Reset();
            var login = new InitService().StaffValidate(new StoreStaffValidateRequestDto { StoreId = StoreId, StaffCode = StaffCode, Password = EDecrypt.MD5Encrypt("123456"), IsGenerateToken = true });
            Token = login.Token;
        }

        protected Server Server { get; }
        protected string Token { get; }

        /// <summary>The request with this store and the logged-in token.</summary>
        protected T Signed<T>(T request) where T : BaseRequestDto
        {
            request.StoreId = StoreId;
            request.Token = Token;
            return request;
        }

        /// <summary>An order line of a seeded dish at its price.</summary>
        protected UnifyOrderDetailSingle100Dto Line(string dishCode, decimal number)
        {
            var dish = Server.State.Dishes.First(d => d.DishCode == dishCode);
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
