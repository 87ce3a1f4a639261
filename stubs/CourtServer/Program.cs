// Stand-in for the court REST server that 002's IRestApi calls. Every declared route is answered
// from an in-memory state seeded from a JSON file and changed by the requests.
// Start: CourtServer.exe <seed.json> [port]   (listens on http://127.0.0.1:<port>/, 8090 by default)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CourtServer
{
    /// <summary>
    /// A request the server refuses inside the envelope: HTTP 200 with {code, msg}. Code 401 is
    /// the token the client must renew.
    /// </summary>
    class Refusal : Exception
    {
        public int Code { get; }

        public Refusal(int code, string msg) : base(msg)
        {
            Code = code;
        }
    }

    /// <summary>The token a route needs: one from the client grant, or one from a user's grant or Login.</summary>
    enum Bearer { Client, User }

    class Grant
    {
        public Bearer Kind;
        public JObject User;
        public DateTime Expires;
    }

    class Request
    {
        public HttpListenerRequest Http;
        public Dictionary<string, string> Route;
        public JObject Body;
        public JObject User;

        /// <summary>A value of the path, else of the query string.</summary>
        public string this[string name] => Route.TryGetValue(name, out string value) ? value : Http.QueryString[name];
    }

    class Route
    {
        public string Verb;
        public Regex Pattern;
        public Bearer Bearer;
        public Func<Request, JToken> Answer;
    }

    /// <summary>
    /// The state is the seed's JSON, kept as it is and changed in place. Ids of a hearing: its
    /// reserveId is also the groupId of its files, signatures and writs. Meeting status follows the
    /// program's MeetingState: 0 idle, 1 started, 2 paused, 3 stopped (judge end), 4 ended.
    /// </summary>
    class Program
    {
        static JObject state;
        static readonly Dictionary<string, Grant> tokens = new Dictionary<string, Grant>();
        static readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        static readonly List<Route> routes = new List<Route>();
        static readonly Random random = new Random();
        static string address;

        static void Main(string[] args)
        {
            state = JObject.Parse(File.ReadAllText(args[0]));
            int port = args.Length > 1 ? Int32.Parse(args[1]) : 8090;
            DeclareRoutes();

            address = "http://127.0.0.1:" + port;
            var listener = new HttpListener();
            listener.Prefixes.Add(address + "/");
            listener.Start();
            Console.WriteLine("CourtServer listening on " + address);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    Send(context, 500, new JObject { ["code"] = 500, ["msg"] = e.Message });
                }
            }
        }

        static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest http = context.Request;
            string text = new StreamReader(http.InputStream, Encoding.UTF8).ReadToEnd();
            string path = http.Url.AbsolutePath;
            if (http.HttpMethod == "POST" && path == "/auth/oauth/token")
            {
                Token(context, text);
                return;
            }
            if (http.HttpMethod == "GET" && path.StartsWith("/files/"))
            {
                FileContent(context, path);
                return;
            }
            foreach (Route route in routes.Where(r => r.Verb == http.HttpMethod))
            {
                Match match = route.Pattern.Match(path);
                if (!match.Success)
                {
                    continue;
                }
                var request = new Request
                {
                    Http = http,
                    Body = text.Length > 0 ? JObject.Parse(text) : new JObject(),
                    Route = route.Pattern.GetGroupNames().Where(n => !Char.IsDigit(n[0])).ToDictionary(n => n, n => Uri.UnescapeDataString(match.Groups[n].Value))
                };
                try
                {
                    request.User = Authorize(http.Headers["Authorization"], route.Bearer);
                    JToken data = route.Answer(request);
                    Send(context, 200, new JObject { ["code"] = 200, ["msg"] = "success", ["data"] = data });
                }
                catch (Refusal refusal)
                {
                    Send(context, 200, new JObject { ["code"] = refusal.Code, ["msg"] = refusal.Message });
                }
                return;
            }
            Send(context, 404, new JObject { ["code"] = 404, ["msg"] = "no route " + http.HttpMethod + " " + path });
        }

        /// <summary>
        /// OAuth token grant: the client's Basic id:secret must be a seeded client; the password
        /// grant must name a user by the account and password as the client sends them (encrypted:
        /// they are compared as they come, never decrypted). The answer is a bare token; a refusal
        /// is a non-2xx status with {code, msg, data{path, timestamp}}.
        /// </summary>
        static void Token(HttpListenerContext context, string text)
        {
            Dictionary<string, string> form = text.Split('&').Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
            string basic = context.Request.Headers["Authorization"] ?? "";
            string pair = basic.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(basic.Substring(6))) : "";
            JObject user = null;
            int status = 200;
            string error = null;
            if (!List("clients").Any(c => (string)c["id"] + ":" + (string)c["secret"] == pair))
            {
                status = 401;
                error = "客户端认证失败";
            }
            else if (form["grant_type"] == "password" && (user = UserBy("login", form["username"], form["password"])) == null)
            {
                status = 400;
                error = "用户名或密码错误";
            }
            else if (form["grant_type"] != "password" && form["grant_type"] != "client_credentials")
            {
                status = 400;
                error = "不支持的授权类型";
            }
            if (error != null)
            {
                var data = new JObject { ["path"] = "/auth/oauth/token", ["timestamp"] = Now().ToString() };
                Send(context, status, new JObject { ["code"] = status, ["msg"] = error, ["data"] = data });
                return;
            }
            Send(context, 200, new JObject
            {
                ["access_token"] = Issue(user == null ? Bearer.Client : Bearer.User, user),
                ["token_type"] = "bearer",
                ["refresh_token"] = Guid.NewGuid().ToString("N"),
                ["expires_in"] = (int)state["tokenLifetime"],
                ["scope"] = form.TryGetValue("scope", out string scope) ? scope.Replace('+', ' ') : "",
                ["jti"] = Guid.NewGuid().ToString()
            });
        }

        /// <summary>
        /// An evidence file or page a list entry links to, for a user token: its bytes are the text
        /// of its path; an unknown one is 404, a bad token 401.
        /// </summary>
        static void FileContent(HttpListenerContext context, string path)
        {
            try
            {
                Authorize(context.Request.Headers["Authorization"], Bearer.User);
            }
            catch (Refusal refusal)
            {
                Send(context, 401, new JObject { ["code"] = refusal.Code, ["msg"] = refusal.Message });
                return;
            }
            if (!List("files").Select(WithLinks).Any(f => new[] { f["originalFileUrl"], f["basicFileUrl"] }.Concat(f["images"].Select(i => i["url"])).Any(u => u != null && new Uri((string)u).AbsolutePath == path)))
            {
                Send(context, 404, new JObject { ["code"] = 404, ["msg"] = "文件不存在" });
                return;
            }
            byte[] body = Encoding.UTF8.GetBytes(Uri.UnescapeDataString(path));
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// A stored file as a list gives it, with links on this server: the uploaded file, the pdf
        /// of a Word file, and each page image by its index (from 1).
        /// </summary>
        static JObject WithLinks(JToken file)
        {
            JObject entry = (JObject)file.DeepClone();
            string name = (string)file["uploadName"];
            entry["originalFileUrl"] = FileUrl(file, name);
            if (((string)file["suffix"] ?? "").StartsWith("doc"))
            {
                entry["basicFileUrl"] = FileUrl(file, Path.GetFileNameWithoutExtension(name) + ".pdf");
            }
            foreach (JToken image in entry["images"])
            {
                image["url"] = FileUrl(file, image["index"] + ".jpg");
            }
            return entry;
        }

        static string FileUrl(JToken file, string name) => address + "/files/" + Uri.EscapeDataString((string)file["storageId"]) + "/" + Uri.EscapeDataString(name);

        static string Issue(Bearer kind, JObject user)
        {
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = new Grant { Kind = kind, User = user, Expires = DateTime.UtcNow.AddSeconds((int)state["tokenLifetime"]) };
            return token;
        }

        /// <summary>A missing, unknown, expired or wrong-kind token is refused with code 401.</summary>
        static JObject Authorize(string header, Bearer need)
        {
            string token = header != null && header.StartsWith("Bearer ") ? header.Substring(7) : "";
            if (!tokens.TryGetValue(token, out Grant grant) || grant.Kind != need || grant.Expires < DateTime.UtcNow)
            {
                throw new Refusal(401, "token无效或已过期");
            }
            return grant.User;
        }

        static void DeclareRoutes()
        {
            // Accounts
            Add("POST", "/user/api/v1/users", Bearer.Client, r =>
            {
                if (UserBy("login", (string)r.Body["phone"]) != null)
                {
                    throw new Refusal(400, "该手机号已注册");
                }
                List("users").Add(new JObject { ["account"] = r.Body["name"], ["name"] = r.Body["name"], ["login"] = r.Body["phone"], ["password"] = r.Body["password"], ["idcard"] = r.Body["idcard"] });
                return null;
            });
            Add("POST", "/user/api/v1/redis/userInfo", Bearer.User, r =>
            {
                // The user's cached data is built again from the account record.
                Found(UserBy("login", (string)r.Body["account"]), "用户不存在");
                return null;
            });
            Add("GET", "/verification-code/api/v1/verification-codes/{phone}", Bearer.Client, r =>
            {
                // The code goes out by SMS: here it is written to the console.
                codes[r["phone"]] = random.Next(100000, 1000000).ToString();
                Console.WriteLine("SMS " + r["phone"] + " " + codes[r["phone"]]);
                return new JObject();
            });
            Add("POST", "/verification-code/api/v1/verification-codes/{phone}/actions/check", Bearer.Client, r =>
            {
                bool passed = codes.TryGetValue(r["phone"], out string code) && code == (string)r.Body["verificationCode"] && codes.Remove(r["phone"]);
                return new JObject { ["checkResult"] = passed ? 0 : 2, ["description"] = passed ? "验证通过" : "验证码错误" };
            });
            Add("PUT", "/user/api/v1/users", Bearer.Client, r =>
            {
                Found(UserBy("login", (string)r.Body["phone"]), "用户不存在")["password"] = r.Body["password"];
                return null;
            });
            Add("GET", "/user/api/v1/users/{account}/actions/check", Bearer.Client, r =>
            {
                bool exists = UserBy("account", r["account"]) != null;
                return new JObject { ["status"] = exists ? 1 : 0, ["description"] = exists ? "账号已存在" : "账号不存在" };
            });
            Add("POST", "/user/api/v1/users/login", Bearer.Client, r =>
            {
                JObject user = Found(UserBy("login", (string)r.Body["account"], (string)r.Body["password"]), "账号和密码不匹配", 400);
                return new JObject { ["user"] = new JObject { ["name"] = user["name"], ["idcard"] = user["idcard"] }, ["token"] = Issue(Bearer.User, user) };
            });
            Add("GET", "/ots/api/v1/user/{account}", Bearer.User, r =>
            {
                JObject user = Found(UserBy("account", r["account"]), "用户不存在");
                return new JObject { ["name"] = user["name"], ["idcard"] = user["idcard"], ["phone"] = user["phone"] };
            });
            Add("POST", "/user/api/v1/users/{account}/actions/logout", Bearer.Client, r =>
            {
                // The account's user tokens end.
                JObject user = Found(UserBy("account", r["account"]), "用户不存在");
                foreach (string token in tokens.Where(t => t.Value.User == user).Select(t => t.Key).ToList())
                {
                    tokens.Remove(token);
                }
                return null;
            });

            // Evidence files, empowerment, annotations
            Add("POST", "/testimony/api/v1/files", Bearer.User, r =>
            {
                // The upload's pre-request: the file is registered, waiting for review (status "0").
                JObject file = (JObject)r.Body.DeepClone();
                file["storageId"] = NewId();
                file["uploadFileId"] = NewId();
                file["status"] = "0";
                file["time"] = Now();
                file["uploadName"] = r.Body["name"] + "." + r.Body["suffix"];
                file["uploader"] = r.User["name"];
                file["images"] = new JArray();
                List("files").Add(file);
                return WithLinks(file);
            });
            Add("GET", "/testimony/api/v1/files", Bearer.User, r => new JArray(List("files").Where(f => Is(f["groupId"], r["groupId"]) && Is(f["ascription"], r["ascription"]) && (r["source"] == null || Is(f["source"], r["source"]))).Select(WithLinks)));
            Add("POST", "/testimony/api/v1/files/{storageId}/actions/auditing", Bearer.User, r =>
            {
                StoredFile(r["storageId"])["status"] = r.Body["auditingResult"];
                return null;
            });
            Add("POST", "/testimony/api/v1/files/{storageId}/actions/preview", Bearer.User, r =>
            {
                StoredFile(r["storageId"])["preview"] = new JObject { ["members"] = r.Body["members"], ["imageIndex"] = r.Body["imageIndex"] };
                return null;
            });
            Add("POST", "/empowerment/api/v1/empowerments/actions/apply", Bearer.User, r =>
            {
                JObject application = (JObject)r.Body.DeepClone();
                application["empowermentId"] = NewId();
                List("empowerments").Add(application);
                return new JObject { ["empowermentId"] = application["empowermentId"] };
            });
            Add("POST", "/empowerment/api/v1/empowerments/actions/reply", Bearer.User, r =>
            {
                // One reply per application.
                JObject application = Found(One("empowerments", "empowermentId", (string)r.Body["empowermentId"]), "申请不存在");
                if (application["agree"] != null)
                {
                    throw new Refusal(400, "申请已回复");
                }
                application["agree"] = r.Body["agree"];
                return null;
            });
            Add("POST", "/mark/api/v1/marks", Bearer.User, r =>
            {
                StoredFile(r["storageId"]);
                List("marks").Add(r.Body);
                return null;
            });

            // Hearings
            Add("GET", "/ots/api/v1/meeting/{account}", Bearer.User, r =>
            {
                long from = Int64.TryParse(r["startTime"], out long time) ? time : 0;
                return Page(MeetingsOf(r["account"]).Where(m => (long)m["startTime"] >= from));
            });
            Add("GET", "/ots/api/v1/meeting/detail/virtualNumber/{account}", Bearer.User, r => Page(MeetingsOf(r["account"])));
            Add("POST", "/ots/api/v1/participants/{reserveId}/{currentId}/actions/enter", Bearer.User, r => Connect(r, 1));
            Add("POST", "/ots/api/v1/participants/{reserveId}/{currentId}/actions/exit", Bearer.User, r => Connect(r, 0));
            Add("POST", "/ots/api/v1/trial/{reserveId}/actions/start", Bearer.User, r =>
            {
                JObject meeting = Trial(r, 1, 0);
                meeting["actualStartTime"] = Now();
                meeting["pausedTime"] = 0;
                return null;
            });
            Add("POST", "/ots/api/v2/trial/{reserveId}/actions/pause", Bearer.User, r =>
            {
                Trial(r, 2, 1)["pause"] = new JObject { ["isSetPauseDuration"] = r.Body["isSetPauseDuration"], ["duration"] = r.Body["duration"], ["pauseStartTime"] = Now().ToString() };
                return null;
            });
            Add("POST", "/ots/api/v2/trial/{reserveId}/actions/resume", Bearer.User, r => { Trial(r, 1, 2); return null; });
            Add("POST", "/ots/api/v2/trial/{reserveId}/actions/judgeEnd", Bearer.User, r => { Trial(r, 3, 1, 2); return null; });
            Add("POST", "/ots/api/v1/trial/{reserveId}/actions/end", Bearer.User, r =>
            {
                JObject meeting = Trial(r, 4, 1, 2, 3);
                meeting["actualEndTime"] = Now();
                return new JObject { ["actualStartTime"] = meeting["actualStartTime"], ["actualEndTime"] = meeting["actualEndTime"] };
            });
            Add("GET", "/ots/api/v1/meeting/detail/duration/{reserveId}", Bearer.User, r =>
            {
                // Seconds the trial has run, pauses left out.
                JObject meeting = Meeting(r["reserveId"]);
                long run = meeting["actualStartTime"] == null ? 0 : ((long?)meeting["actualEndTime"] ?? Now()) - (long)meeting["actualStartTime"] - (long)meeting["pausedTime"] - Paused(meeting);
                return new JObject { ["continueDuration"] = run / 1000 };
            });
            Add("GET", "/ots/api/v1/pause/detail/adjournment/{reserveId}", Bearer.User, r =>
            {
                // The last adjournment; a set duration counts down while it lasts.
                JObject meeting = Meeting(r["reserveId"]);
                JObject pause = (JObject)Found(meeting["pause"], "未休庭").DeepClone();
                long left = (int)pause["isSetPauseDuration"] == 1 ? Math.Max(0, (int)pause["duration"] - Paused(meeting) / 1000) : 0;
                pause["remainDuration"] = (int)meeting["status"] == 2 ? left : 0;
                return pause;
            });
            Add("GET", "/ots/api/v1/reserve-status/{reserveId}", Bearer.User, r => new JObject { ["reserveStatus"] = KeyStates(Meeting(r["reserveId"])) });
            Add("POST", "/ots/api/v1/reserve-status/{reserveId}", Bearer.User, r =>
            {
                JArray states = KeyStates(Meeting(r["reserveId"]));
                JToken entry = states.FirstOrDefault(s => Is(s["key"], (string)r.Body["key"]));
                if (entry == null)
                {
                    states.Add(entry = new JObject { ["key"] = r.Body["key"] });
                }
                entry["value"] = r.Body["value"];
                return null;
            });
            Add("GET", "/ots/api/v1/sina/live/status/{reserveId}", Bearer.User, r => new JObject { ["status"] = Meeting(r["reserveId"])["liveStatus"] });
            Add("POST", "/ots/api/v1/live/{reserveId}/actions/pause", Bearer.User, r => Set(Meeting(r["reserveId"]), "liveStatus", 0));
            Add("POST", "/ots/api/v1/live/{reserveId}/actions/resume", Bearer.User, r => Set(Meeting(r["reserveId"]), "liveStatus", 1));
            Add("POST", "/nemo/api/v1/nemoDevices", Bearer.User, r =>
            {
                // The terminal joins the hearing's video room.
                JArray devices = (JArray)MeetingByRoom((string)r.Body["roomNumber"])["devices"];
                string number = (string)r.Body["nemoNumber"];
                if (!devices.Any(d => Is(d["deviceMeta"]["deviceNum"], number)))
                {
                    devices.Add(new JObject { ["deviceMeta"] = new JObject { ["deviceNum"] = number, ["xyNum"] = number }, ["name"] = number, ["type"] = 1 });
                }
                return null;
            });
            Add("POST", "/nemo/api/v1/nemoDevices/{ainemoNumber}/{nemoNumber}", Bearer.User, r =>
            {
                JArray devices = (JArray)MeetingByRoom(r["ainemoNumber"])["devices"];
                Found(devices.FirstOrDefault(d => Is(d["deviceMeta"]["deviceNum"], r["nemoNumber"])), "设备未接入").Remove();
                return null;
            });

            // Chat
            Add("POST", "/chat/api/v1/message", Bearer.User, r =>
            {
                // The sender is the participant the headers name (the name percent-encoded).
                JToken sender = Participant(Meeting((string)r.Body["reserveId"]), r.Http.Headers["participantId"]);
                if (!Is(sender["name"], Uri.UnescapeDataString(r.Http.Headers["participantName"] ?? "")))
                {
                    throw new Refusal(400, "发送人不符");
                }
                List("chat").Add(r.Body);
                return null;
            });
            Add("GET", "/chat/api/v1/display", Bearer.User, r =>
            {
                bool group = IsTrue(r["groupChat"]);
                IEnumerable<JToken> messages = List("chat").Where(m => Is(m["reserveId"], r["reserveId"]) && IsTrue((string)m["groupChat"]) == group
                    && (group || Is(m["senderId"], r["senderId"]) && Is(m["receiverId"], r["receiverId"]) || Is(m["senderId"], r["receiverId"]) && Is(m["receiverId"], r["senderId"])));
                return new JObject { ["reserveId"] = r["reserveId"], ["messageList"] = new JArray(messages) };
            });

            // Signatures and records
            Add("GET", "/ots/api/v1/signature/status/{reserveId}", Bearer.User, r => new JObject { ["status"] = Meeting(r["reserveId"])["signatureStatus"] });
            Add("PUT", "/ots/api/v1/signature/status/{reserveId}", Bearer.User, r => Set(Meeting(r["reserveId"]), "signatureStatus", Int32.Parse(r["status"])));
            Add("POST", "/signature/wacom/submit", Bearer.User, r =>
            {
                // The signed image joins the group's signature list, in signing order.
                JToken member = r.Body["currentMember"];
                string groupId = (string)r.Body["groupId"];
                List("signatureImages").Add(new JObject
                {
                    ["groupId"] = groupId,
                    ["participantId"] = member is JObject ? member["id"] : member,
                    ["title"] = member is JObject ? member["title"] : null,
                    ["recordType"] = r.Body["type"],
                    ["signatureImg"] = r.Body["dataUrl"],
                    ["guaranteeId"] = r.Body["guaranteeId"],
                    ["managerIds"] = r.Body["managerIds"],
                    ["order"] = List("signatureImages").Count(s => Is(s["groupId"], groupId)) + 1
                });
                return null;
            });
            Add("GET", "/record/api/v2/signature-img/{groupId}", Bearer.User, r => new JArray(List("signatureImages").Where(s => Is(s["groupId"], r["groupId"]))));
            Add("DELETE", "/record/api/v2/signature-img/{groupId}", Bearer.User, r =>
            {
                foreach (JToken image in List("signatureImages").Where(s => Is(s["groupId"], r["groupId"]) && Is(s["recordType"], r["recordType"])).ToList())
                {
                    image.Remove();
                }
                return null;
            });
            Add("GET", "/ots/api/v1/xunfei/{reserveId}", Bearer.User, r => Found(Meeting(r["reserveId"])["record"], "无签名记录"));
            Add("GET", "/record/api/v2/newwritlists/{reserveId}", Bearer.User, r => new JArray(List("writs").Where(w => Is(w["groupId"], r["reserveId"]))));
            Add("POST", "/record/api/v2/delnewwrit", Bearer.User, r =>
            {
                Found(One("writs", "id", (string)r.Body["recordId"]), "文书不存在").Remove();
                return null;
            });

            // Server, translation, logs, key/values, data links
            Add("GET", "/ots/api/v1/configuration", Bearer.Client, r => state["configuration"]);
            Add("GET", "/upgrade/api/v1/version/4", Bearer.Client, r => state["version"]);
            Add("GET", "/ots/api/v1/serverTime", Bearer.User, r => new JObject { ["serverTime"] = Now() });
            Add("GET", "/ots/api/v1/serverZeroTime", Bearer.User, r => new JObject { ["serverTime"] = new DateTimeOffset(DateTime.Today).ToUnixTimeMilliseconds() });
            Add("POST", "/translate/api/v1/xunfei", Bearer.User, r =>
            {
                // Word for word from the seed's glossary (Chinese term -> English term).
                string text = (string)r.Body["text"];
                foreach (KeyValuePair<string, JToken> term in (JObject)state["glossary"])
                {
                    text = (string)r.Body["from"] == "cn" ? text.Replace(term.Key, (string)term.Value) : text.Replace((string)term.Value, term.Key);
                }
                return text;
            });
            Add("POST", "/ots/api/v1/accountlog/client", Bearer.User, r =>
            {
                List("accountLogs").Add(r.Body);
                return null;
            });
            Add("GET", "/ots/api/v1/redis", Bearer.User, r => Map("redis")[r["key"]]);
            Add("POST", "/ots/api/v1/redis", Bearer.User, r => Set(Map("redis"), (string)r.Body["key"], r.Body["value"]));
            Add("GET", "/ots/api/v1/collection/pleadings", Bearer.Client, r => new JArray(List("dataLinks").Where(d => Is(d["reserveId"], r["reserveId"]) && Is(d["participantId"], r["participantId"]))));
            Add("POST", "/ots/api/v1/change/pleadings/checkStatus", Bearer.User, r =>
            {
                // Read: checkStatus 1 (unread) becomes 2.
                Found(One("dataLinks", "id", r["id"]), "数据不存在")["checkStatus"] = 2;
                return null;
            });
        }

        static void Add(string verb, string template, Bearer bearer, Func<Request, JToken> answer)
        {
            string pattern = "^" + Regex.Replace(template, @"\{(\w+)\}", "(?<$1>[^/]+)") + "$";
            routes.Add(new Route { Verb = verb, Pattern = new Regex(pattern), Bearer = bearer, Answer = answer });
        }

        static JArray List(string name) => (JArray)(state[name] ?? (state[name] = new JArray()));

        static JObject Map(string name) => (JObject)(state[name] ?? (state[name] = new JObject()));

        static T Found<T>(T token, string msg, int code = 404) where T : JToken => token ?? throw new Refusal(code, msg);

        static JObject One(string list, string key, string value) => (JObject)List(list).FirstOrDefault(t => Is(t[key], value));

        static JObject UserBy(string key, string value, string password = null) =>
            (JObject)List("users").FirstOrDefault(u => Is(u[key], value) && (password == null || Is(u["password"], password)));

        static JObject Meeting(string reserveId) => Found(One("meetings", "reserveId", reserveId), "会议不存在");

        static JObject MeetingByRoom(string number) => Found((JObject)List("meetings").FirstOrDefault(m => Is(m["ainemoMeta"]["ainemoNumber"], number)), "会议室不存在");

        static JObject StoredFile(string storageId) => Found(One("files", "storageId", storageId), "文件不存在");

        static JToken Participant(JObject meeting, string id) => Found(meeting["participants"].FirstOrDefault(p => Is(p["id"], id)), "参与人不存在");

        /// <summary>The hearings where the account (a virtual number) is a participant.</summary>
        static IEnumerable<JToken> MeetingsOf(string account) =>
            List("meetings").Where(m => m["participants"].Any(p => Is(p["participantMetaList"]["virtualNumber"], account))).OrderBy(m => (long)m["startTime"]);

        static JObject Page(IEnumerable<JToken> meetings)
        {
            var list = new JArray(meetings);
            return new JObject { ["page"] = new JObject { ["totalCount"] = list.Count }, ["reserveList"] = list };
        }

        static JToken Connect(Request r, int status)
        {
            Participant(Meeting(r["reserveId"]), r["currentId"])["participantMetaList"]["connectStatus"] = status;
            return null;
        }

        /// <summary>Moves the hearing to status to when it is in one of the statuses from.</summary>
        static JObject Trial(Request r, int to, params int[] from)
        {
            JObject meeting = Meeting(r["reserveId"]);
            if (!from.Contains((int)meeting["status"]))
            {
                throw new Refusal(400, "庭审状态" + meeting["status"] + "下不能执行此操作");
            }
            if ((int)meeting["status"] == 2)
            {
                // Leaving an adjournment: its time is added to the paused time.
                meeting["pausedTime"] = (long)meeting["pausedTime"] + Paused(meeting);
                meeting["pause"]["end"] = Now();
            }
            meeting["status"] = to;
            return meeting;
        }

        /// <summary>Milliseconds of the running adjournment (0 when none runs).</summary>
        static long Paused(JObject meeting) =>
            meeting["pause"] != null && meeting["pause"]["end"] == null ? Now() - Int64.Parse((string)meeting["pause"]["pauseStartTime"]) : 0;

        /// <summary>Sets a value of the state; the answer's data is null.</summary>
        static JToken Set(JToken target, string key, JToken value)
        {
            target[key] = value;
            return null;
        }

        static JArray KeyStates(JObject meeting) => (JArray)(meeting["reserveStatus"] ?? (meeting["reserveStatus"] = new JArray()));

        static bool Is(JToken token, string value) => token != null && token.Type != JTokenType.Null && token.ToString() == value;

        static bool IsTrue(string value) => value == "1" || "true".Equals(value, StringComparison.OrdinalIgnoreCase);

        static string NewId() => Guid.NewGuid().ToString("N").Substring(0, 12);

        static long Now() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        static void Send(HttpListenerContext context, int status, JObject answer)
        {
            byte[] body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json;charset=UTF-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
