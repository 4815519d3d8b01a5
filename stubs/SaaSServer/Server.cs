// Stand-in for the shop's server (the "SaaS" API the program calls through Session.SaaSApiUrl);
// the real server can't be had, so this plain one lets the program and its tests run here.
// An HttpListener on 127.0.0.1 with one handler for each path that a SOLRITRA.Client.Service service posts: the body is
// read into the exact SOLRITRA.Client.WcfModel request class and answered with its reply class, so the wire names
// match by construction. Every reply is computed from the request and the in-memory State (seeded
// from seed.json), always with HTTP 200; a refusal is status:false with a message. It bills no one
// and prints nothing: pay orders and print jobs only change State.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using SOLRITRA.Client.WcfModel;

namespace SaaSServer
{
    /// <summary>
    /// A refused request: its message (and the reply's own fields, when given) go back with status false.
    /// </summary>
    public class Refusal : Exception
    {
        public Refusal(string message, BaseResponse reply = null, string code = null) : base(message)
        {
            Reply = reply;
            Code = code;
        }

        public BaseResponse Reply { get; }
        public string Code { get; }
    }

    public partial class Server
    {
        private readonly Dictionary<string, Func<string, BaseResponse>> routes = new Dictionary<string, Func<string, BaseResponse>>(StringComparer.OrdinalIgnoreCase);
        private readonly string seedPath;
        private HttpListener listener;

        /// <summary>http://127.0.0.1:port of the request being answered.</summary>
        private string root;

        /// <summary>The staff member whose token signed the request being answered.</summary>
        private Staff staff;

        public Server(string seedPath)
        {
            this.seedPath = seedPath;
            Reset();
            AddStoreRoutes();
            AddOrderRoutes();
            AddMemberRoutes();
        }

        public State State { get; private set; }

        /// <summary>
        /// Drops everything done so far and starts again from the seed.
        /// </summary>
        public void Reset()
        {
            lock (this)
            {
                State = State.Load(seedPath);
            }
        }

        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception)
                {
                    // The caller went away before its answer was written.
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            if (context.Request.Url.AbsolutePath == PackPath)
            {
                Send(context, "application/zip", Pack());
                return;
            }
            BaseResponse reply;
            lock (this)
            {
                root = "http://" + context.Request.Url.Authority;
                Func<string, BaseResponse> route;
                reply = routes.TryGetValue(context.Request.Url.AbsolutePath, out route) ? route(body) : new BaseResponse { Message = "未知接口" };
            }
            Send(context, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply)));
        }

        private static void Send(HttpListenerContext context, string contentType, byte[] bytes)
        {
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>Where checkupdater's PackURI points.</summary>
        private const string PackPath = "/update.zip";

        /// <summary>
        /// The update package that AutoUpdater downloads, unzips and copies over the program: the
        /// plainest one, a zip holding the offered version's number.
        /// </summary>
        private byte[] Pack()
        {
            var stream = new MemoryStream();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            using (var writer = new StreamWriter(zip.CreateEntry("version.txt").Open()))
            {
                writer.Write(State.App.VersionNo);
            }
            return stream.ToArray();
        }

        /// <summary>
        /// Answers the path that the WcfModel request class names.
        /// </summary>
        private void On<TRequest, TReply>(Func<TRequest, TReply> handler) where TRequest : new() where TReply : BaseResponse, new()
        {
            On((string)typeof(TRequest).GetMethod("GetApiName").Invoke(new TRequest(), null), handler);
        }

        /// <summary>
        /// Requests that carry a token (BaseRequest) must hold one that staffvalidate issued for this store.
        /// </summary>
        private void On<TRequest, TReply>(string path, Func<TRequest, TReply> handler) where TReply : BaseResponse, new()
        {
            routes[path] = body =>
            {
                try
                {
                    var request = JsonConvert.DeserializeObject<TRequest>(body);
                    var signed = request as BaseRequest;
                    string staffCode = null;
                    if (signed != null && (signed.StoreId != State.Store.StoreId || signed.Token == null || !State.Tokens.TryGetValue(signed.Token, out staffCode)))
                    {
                        throw new Refusal("登录已失效，请重新登录", null, "TOKEN_INVALID");
                    }
                    staff = State.Staff.FirstOrDefault(s => s.StaffCode == staffCode);
                    TReply reply = handler(request);
                    reply.Status = true;
                    // The program takes some answers as done only with this message (member add, edit, delete, code sent).
                    reply.Message = reply.Message ?? "success";
                    return reply;
                }
                catch (Refusal refusal)
                {
                    var reply = refusal.Reply as TReply ?? new TReply();
                    reply.Status = false;
                    reply.Code = refusal.Code;
                    reply.Message = refusal.Message;
                    return reply;
                }
            };
        }

        private static T Find<T>(IEnumerable<T> items, Func<T, bool> match, string refusal)
        {
            foreach (var item in items ?? Enumerable.Empty<T>())
            {
                if (match(item)) return item;
            }
            throw new Refusal(refusal);
        }

        /// <summary>
        /// A copy made through the wire names, so values pass between WcfModel classes that share a JSON name.
        /// </summary>
        private static T Copy<T>(object source)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }

        /// <summary>True when no filter is given or the value equals it.</summary>
        private static bool Match<T>(T? filter, T value) where T : struct
        {
            return filter == null || filter.Value.Equals(value);
        }

        /// <summary>True when no word is given or one of the texts holds it.</summary>
        private static bool Has(string word, params string[] texts)
        {
            return string.IsNullOrEmpty(word) || texts.Any(text => text != null && text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>True when the date lies in the range; an empty start or end leaves that side open.</summary>
        private static bool Within(string date, string start, string end)
        {
            DateTime at, from, to;
            bool dated = DateTime.TryParse(date, out at);
            return (string.IsNullOrEmpty(start) || dated && DateTime.TryParse(start, out from) && at >= from)
                && (string.IsNullOrEmpty(end) || dated && DateTime.TryParse(end, out to) && at <= to);
        }

        /// <summary>Page index counts from 1; a size of 0 or less gives everything.</summary>
        private static List<T> Page<T>(List<T> items, int index, int size)
        {
            return size <= 0 ? items : items.Skip((Math.Max(index, 1) - 1) * size).Take(size).ToList();
        }

        private static int Pages(int count, int size)
        {
            return size <= 0 ? 1 : (count + size - 1) / size;
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private static string Today()
        {
            return DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Rows as DataTable XML with its schema, the form Tools.DataTableHelper.XmlToDataTable reads;
        /// one string column per property.
        /// </summary>
        private static string ToXml<T>(IEnumerable<T> rows)
        {
            var table = new DataTable(typeof(T).Name);
            var properties = typeof(T).GetProperties();
            foreach (var property in properties)
            {
                table.Columns.Add(property.Name, typeof(string));
            }
            foreach (var row in rows)
            {
                table.Rows.Add(properties.Select(p => (object)Convert.ToString(p.GetValue(row, null), CultureInfo.InvariantCulture)).ToArray());
            }
            var writer = new StringWriter();
            table.WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }
    }
}
