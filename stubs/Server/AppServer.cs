// Working replacement for the app's own server (which can't be had here): account, group login, purchase,
// alarm (A01/A02) and M00 requests, XML over HTTP on 127.0.0.1, state in memory seeded from data.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace Server
{
    /// <summary>
    /// Working replacement for the app's server, state in memory seeded from the data file. Each request is
    /// an XML element POSTed to the root, <c>&lt;request cmd=".." .../&gt;</c>, with its fields as
    /// attributes; the reply is <c>&lt;response cmd=".." .../&gt;</c>, or with an error attribute when refused.
    /// cmd: login (email or a group id, name), grouplogin (id, password), purchase (useridx, result, sku,
    /// orderid ...: days for a "succ" record, once per orderid), and for a
    /// signed-in useridx A01 (pending alarms), A02 (alarmidx, btnname, btnvalue), M00 (command: session end).
    /// </summary>
    public class AppServer
    {
        private class Account
        {
            public int useridx;
            public string email, id, password;
            public DateTime paidUntil = DateTime.MinValue;
            public List<XmlElement> alarms = new List<XmlElement>();
        }

        private readonly List<Account> accounts = new List<Account>();
        private readonly Dictionary<string, int> productDays = new Dictionary<string, int>();
        private readonly HashSet<int> sessions = new HashSet<int>();
        private readonly HashSet<string> orders = new HashSet<string>();
        private HttpListener listener;

        /// <summary>Alarm answers received, "useridx alarmidx btnname btnvalue".</summary>
        public readonly List<string> answers = new List<string>();

        public AppServer(string dataFile)
        {
            XmlDocument data = new XmlDocument();
            data.Load(dataFile);
            foreach (XmlElement product in data.DocumentElement.SelectNodes("product"))
            {
                productDays[product.GetAttribute("sku")] = int.Parse(product.GetAttribute("days"));
            }
            foreach (XmlElement a in data.DocumentElement.SelectNodes("account"))
            {
                Account account = new Account
                {
                    useridx = int.Parse(a.GetAttribute("useridx")),
                    email = a.GetAttribute("email"),
                    id = a.GetAttribute("id"),
                    password = a.GetAttribute("password")
                };
                foreach (XmlElement alarm in a.SelectNodes("alarm"))
                {
                    account.alarms.Add(alarm);
                }
                accounts.Add(account);
            }
        }

        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(serve);
        }

        public void Stop()
        {
            listener.Close();
        }

        // One request at a time, so the state needs no lock.
        private async Task serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes(answer(body));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        private string answer(string body)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement response = doc.CreateElement("response");
            doc.AppendChild(response);
            string error;
            try
            {
                XmlDocument requestDoc = new XmlDocument();
                requestDoc.LoadXml(body);
                XmlElement request = requestDoc.DocumentElement;
                response.SetAttribute("cmd", request.GetAttribute("cmd"));
                error = handle(request, response);
            }
            catch (XmlException x)
            {
                error = "bad request: " + x.Message;
            }
            if (error != null)
            {
                response.SetAttribute("error", error);
            }
            Console.WriteLine("<- " + body + Environment.NewLine + "-> " + response.OuterXml);
            return response.OuterXml;
        }

        /// <summary>Answers one request into response; returns the refusal, or null.</summary>
        private string handle(XmlElement request, XmlElement response)
        {
            string cmd = request.GetAttribute("cmd");
            Account account;
            if (cmd == "login")
            {
                string email = request.GetAttribute("email");
                if (email == "")
                {
                    return "no email";
                }
                // a group account signs in again by its id (GameMain keeps it as the email)
                account = accounts.Find(a => a.email == email || a.id == email);
                if (account == null)
                {
                    account = new Account { useridx = nextUseridx(), email = email };
                    accounts.Add(account);
                }
                return signIn(account, response);
            }
            if (cmd == "grouplogin")
            {
                account = accounts.Find(a => a.id != "" && a.id == request.GetAttribute("id"));
                if (account == null || account.password != request.GetAttribute("password"))
                {
                    return "wrong id or password";
                }
                return signIn(account, response);
            }

            int useridx;
            int.TryParse(request.GetAttribute("useridx"), out useridx);
            account = accounts.Find(a => a.useridx == useridx);
            if (account == null || !sessions.Contains(useridx))
            {
                return "not signed in";
            }
            switch (cmd)
            {
                case "purchase":
                    int days;
                    productDays.TryGetValue(request.GetAttribute("sku"), out days);
                    // only a bought product's record ("succ", as GameMain sends it), once per order
                    if (days > 0 && request.GetAttribute("result") == "succ" &&
                        orders.Add(request.GetAttribute("orderid")))
                    {
                        DateTime from = account.paidUntil > DateTime.Now ? account.paidUntil : DateTime.Now;
                        account.paidUntil = from.AddDays(days);
                    }
                    response.SetAttribute("leftday", leftDay(account).ToString());
                    return null;
                case "A01":
                    foreach (XmlElement alarm in account.alarms)
                    {
                        response.AppendChild(response.OwnerDocument.ImportNode(alarm, true));
                    }
                    return null;
                case "A02":
                    XmlElement answered = account.alarms.Find(
                        a => a["alarmidx"].InnerText == request.GetAttribute("alarmidx"));
                    if (answered == null)
                    {
                        return "no such alarm";
                    }
                    account.alarms.Remove(answered);
                    answers.Add(useridx + " " + request.GetAttribute("alarmidx") + " " +
                                request.GetAttribute("btnname") + " " + request.GetAttribute("btnvalue"));
                    return null;
                case "M00":
                    sessions.Remove(useridx);
                    return null;
            }
            return "unknown cmd";
        }

        private string signIn(Account account, XmlElement response)
        {
            sessions.Add(account.useridx);
            response.SetAttribute("useridx", account.useridx.ToString());
            response.SetAttribute("leftday", leftDay(account).ToString());
            return null;
        }

        private int nextUseridx()
        {
            int max = 0;
            foreach (Account a in accounts)
            {
                max = Math.Max(max, a.useridx);
            }
            return max + 1;
        }

        private static int leftDay(Account account)
        {
            TimeSpan left = account.paidUntil - DateTime.Now;
            return left > TimeSpan.Zero ? (int)Math.Ceiling(left.TotalDays) : 0;
        }
    }
}
