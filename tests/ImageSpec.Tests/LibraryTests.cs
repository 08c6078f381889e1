/*
 * Exercises the shared helper library through its static and instance entry points: CSV and XML
 * round trips through temporary files, string checks and conversions, the file and enum helpers, a
 * polynomial evaluator, log4net output, the HTTP helpers and the language lookup. The facts build
 * their own inputs, call a helper and check the value it returns or the file it writes. The HTTP
 * fact talks to the private LocalServer, which listens on a free loopback port and echoes the
 * method followed by the query or body, with the status picked by path. The language fact swaps
 * the global language library and puts the old one back in a finally block, so later facts see the
 * original.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using log4net;
using log4net.Appender;
using log4net.Config;
using LorvaTix.Globalization;
using LorvaTix.Models.Jsons;
using LorvaTix.Tools;
using Newtonsoft.Json;
using Xunit;

namespace ImageSpec.Tests
{
    /// <summary>Jobs of the 002, 003 and 004 libraries.</summary>
    public class LibraryTests
    {
        /// <summary>
        /// A carries a Description attribute and B does not, so the enum fact can compare the
        /// attribute text with what each helper gives for a member without one; the explicit values
        /// 1 and 2 are the keys GetItems returns.
        /// </summary>
        public enum Sample { [Description("Alpha")] A = 1, B = 2 }

        /// <summary>
        /// A public nested class with settable public properties, used as the payload of the XML
        /// round trip.
        /// </summary>
        public class Point2 { public int X { get; set; } public string Name { get; set; } }

        /// <summary>
        /// The table is written to a temp file and read back twice, once taking the first line as
        /// the header and once as data.
        /// </summary>
        [Fact]
        public void CsvTableWrittenAndReadBackKeepsHeaderAndCells()
        {
            var dt = new DataTable();
            dt.Columns.Add("wave"); dt.Columns.Add("value");
            dt.Rows.Add("400", "0.5"); dt.Rows.Add("410", "0.6");
            string file = Path.GetTempFileName();
            Assert.True(CsvHelper.DataTableToCsv(dt, file));
            // With true the first line is the header, so the two data rows come back as Rows[0]
            // and Rows[1]; Rows[1][1] is the value cell of the 410 row.
            DataTable back = CsvHelper.CsvToDataTable(file, true);
            Assert.Equal("wave", back.Columns[0].ColumnName);
            Assert.Equal("0.6", back.Rows[1][1]);
            // Without a header the first line is data and the columns are numbered.
            DataTable noHeader = CsvHelper.CsvToDataTable(file, false);
            Assert.Equal("column2", noHeader.Columns[1].ColumnName);
            // Read without a header, the header line is data too: 1 header line + 2 data rows = 3
            // rows.
            Assert.Equal(3, noHeader.Rows.Count);
        }

        /// <summary>
        /// A header of two fields followed by a row of three makes the reader return null instead
        /// of a table.
        /// </summary>
        [Fact]
        public void CsvRowWithMoreFieldsThanHeaderGivesNull()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "a,b", "1,2,3" });
            Assert.Null(CsvHelper.CsvToDataTable(file, true));
        }

        [Fact]
        public void XmlSerializeAndDeserializeRoundTrip()
        {
            // Serializer returns the XML as a string and Deserialize returns object, hence the
            // casts.
            string xml = XmlTool.Serializer<Point2>(new Point2 { X = 7, Name = "p" });
            var back = (Point2)XmlTool.Deserialize<Point2>(xml);
            Assert.Equal(7, back.X);
            Assert.Equal("p", back.Name);
            // Malformed XML yields null rather than an exception.
            Assert.Null(XmlTool.Deserialize<Point2>("<not xml"));
            // The stream produced by SerializerToStream feeds Deserialize directly; the using
            // block disposes the stream after the read.
            using (var stream = XmlTool.SerializerToStream<Point2>(back))
                Assert.Equal("p", ((Point2)XmlTool.Deserialize<Point2>(stream)).Name);
        }

        [Fact]
        public void XmlToolEditsAndSavesNodes()
        {
            string file = Path.GetTempFileName();
            // A one-item document, so the XPath /root/item matches a single node with the child v.
            File.WriteAllText(file, "<root><item><v>1</v></item></root>");
            var tool = new XmlTool(file);
            // Each change is checked through a second XmlTool opened on the file after SaveXml, so
            // the assertion reads what reached the disk rather than the first tool's document.
            tool.UpdateNode("/root/item", "v", "2");
            tool.SaveXml();
            Assert.Equal("2", new XmlTool(file).GetNodeValue("/root/item", "v"));
            // The same tool edits and saves again.
            tool.UpdateNode("/root/item", "v", "3");
            tool.SaveXml();
            Assert.Equal("3", new XmlTool(file).GetNodeValue("/root/item", "v"));
        }

        [Fact]
        public void StrUtilityChecksAndConversions()
        {
            // The two numbers differ only in the second digit, so 139 passes where 129 fails.
            Assert.True(StrUtility.IsMobilePhone("13912345678"));
            Assert.False(StrUtility.IsMobilePhone("12912345678"));
            Assert.True(StrUtility.IsMail("a.b@example.com"));
            Assert.False(StrUtility.IsMail("no-at-sign"));
            // One CJK character anywhere in the string is enough.
            Assert.True(StrUtility.IsExistChinese("ab中c"));
            Assert.False(StrUtility.IsExistChinese("abc"));
            // Exponent notation is accepted: 1.5E3 is 1.5 × 1000 = 1500.
            Assert.True(StrUtility.ChangeToDecimal("1.5E3", out decimal d));
            Assert.Equal(1500m, d);
            Assert.False(StrUtility.ChangeToDecimal("x", out decimal _));
            Assert.False(StrUtility.ChangeToDecimal("", out double _));
            // Bytes 0x61 and 0x62 decode to "ab" and the zero byte ends the string, so the 0x63
            // after it is dropped.
            Assert.Equal("ab", StrUtility.Bytes2String(new byte[] { 0x61, 0x62, 0, 0x63 }));
            // A text longer than the byte limit is cut to 2 bytes with "..." appended; a limit of
            // 5 on a 3-character string returns it unchanged.
            Assert.Equal("ab...", StrUtility.SubstringByte("abcdef", 2));
            Assert.Equal("abc", StrUtility.SubstringByte("abc", 5));
            DateTime t = new DateTime(2020, 5, 6, 7, 8, 9);
            // The value has no milliseconds; the round trip through the integer form has to give
            // it back exactly.
            Assert.Equal(t, StrUtility.ConvertIntDateTime(StrUtility.ConvertDateTimeInt(t)));
        }

        [Fact]
        public void FileHelperWritesStreamsAndReadsBytes()
        {
            // A unique directory that does not exist yet, ending in the separator because file
            // paths below are built by appending the name to dir.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            var helper = new FileHelper();
            // StreamToFile takes the directory and the name separately; File2Bytes then reads the
            // joined path.
            helper.StreamToFile(new MemoryStream(Encoding.ASCII.GetBytes("l1\nl2")), dir, "a.txt");
            Assert.Equal(Encoding.ASCII.GetBytes("l1\nl2"), helper.File2Bytes(dir + "a.txt"));
            // A missing file gives an empty array, not an exception or null.
            Assert.Empty(helper.File2Bytes(dir + "missing.txt"));
        }

        [Fact]
        public void EnumHelperListsMembersWithDescriptions()
        {
            // GetItems is an extension on Type returning DictionaryEntry items: keys are the
            // numeric values, values are the Description text or, for B, the member name.
            ArrayList items = typeof(Sample).GetItems();
            Assert.Equal(new object[] { 1, 2 }, items.Cast<DictionaryEntry>().Select(e => e.Key));
            Assert.Equal(new object[] { "Alpha", "B" }, items.Cast<DictionaryEntry>().Select(e => e.Value));
            Assert.Equal("Alpha", Sample.A.ToDescription());
            Assert.Equal("Alpha", EnumHelper.GetEnumDescription<Sample>(1));
            // For a member with no Description this returns "", whereas GetItems gave the member
            // name.
            Assert.Equal("", EnumHelper.GetEnumDescription<Sample>(2));
            // A member name string is accepted as well; an unknown name gives "".
            Assert.Equal("", EnumHelper.GetEnumDescription<Sample>("NoSuchMember"));
            // A type argument that is not an enum throws ArgumentException.
            Assert.Throws<ArgumentException>(() => EnumHelper.GetEnumDescription<int>(1));
        }

        [Fact]
        public void DataFitComputesPolynomialValue()
        {
            // 1 + 2x + 3x^2 at x = 2
            Assert.Equal(17.0, DataFitHelper.ComputeResult(2, new[] { 1.0, 2.0, 3.0 }), 9);
            // A one-element coefficient array gives 0.0 rather than 5.0.
            Assert.Equal(0.0, DataFitHelper.ComputeResult(2, new[] { 5.0 }));
        }

        [Fact]
        public void LogHelperWritesInfoAndErrorToTheShippedConfigurationsFiles()
        {
            // As Program.Main configures log4net at start.
            XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config")));
            // A fresh marker makes the assertions match only this run's lines in log files that
            // may hold earlier output.
            string marker = Guid.NewGuid().ToString("N");
            LogHelper.WriteLog("info " + marker);
            LogHelper.WriteLog("error " + marker, new InvalidOperationException("exception " + marker));
            // Opens the file behind the named FileAppender with FileShare.ReadWrite, so the read
            // does not conflict with the appender's own open handle.
            string Read(string name)
            {
                // Single throws unless exactly one appender has that name, so the configuration
                // must define InfoFile and ErrorFile once each.
                var appender = (FileAppender)LogManager.GetRepository().GetAppenders().Single(a => a.Name == name);
                using (var reader = new StreamReader(new FileStream(appender.File, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    return reader.ReadToEnd();
            }
            string info = Read("InfoFile"), error = Read("ErrorFile");
            // The info line reaches the info file with its level text, and the next check keeps
            // the error line out of it.
            Assert.Contains("INFO  info " + marker, info);
            Assert.DoesNotContain("error " + marker, info);
            // The error file holds the level text and, on a separate check, the exception's type
            // and message.
            Assert.Contains("ERROR error " + marker, error);
            Assert.Contains("System.InvalidOperationException: exception " + marker, error);
        }

        [Fact]
        public void HttpHelpersTalkToALocalServer()
        {
            using (var server = new LocalServer())
            {
                // Get sends the parameters as the query, and the server echoes GET plus the query
                // without its '?'.
                Assert.Equal("GET q=1", HttpTool.Get(server.Url + "echo", "q=1"));
                Assert.Equal("POST {\"a\":1}", HttpTool.Post(server.Url + "echo", "{\"a\":1}"));
                // No query is sent, so the echo is "GET " with nothing after the space.
                Assert.Equal("GET ", HttpCommon.HttpGet(server.Url + "echo"));
                Assert.Equal("POST x", HttpCommon.HttpPost(server.Url + "echo", "x"));
                string file = Path.GetTempFileName();
                var downloaded = new ManualResetEventSlim();
                // The download runs asynchronously; its completion callback sets the event, and
                // the test waits up to 10 s before reading the file.
                HttpCommon.HttpDownloadFileAsync(server.Url + "echo", "q=2", file, (o, e) => downloaded.Set(), "token");
                Assert.True(downloaded.Wait(10000));
                Assert.Equal("GET q=2", File.ReadAllText(file));
                // Error statuses are mapped to the error-code classes.
                Assert.Equal("{'error_code' : '400'}", HttpTool.Get(server.Url + "missing", ""));
                // The server answers /fail with 500, and the helper returns the error string with
                // that code instead of the body.
                Assert.Equal("{'error_code' : '500'}", HttpTool.Post(server.Url + "fail", ""));
            }
        }

        [Fact]
        public void LanguageLookupTranslatesKnownKeysAndKeepsUnknownOnes()
        {
            // The global library is saved here and restored in finally, so other facts keep the
            // original translations.
            var old = GlobalLanguage.LanguageLibrary;
            try
            {
                GlobalLanguage.LanguageLibrary = new LanguageLibrary();
                GlobalLanguage.LanguageLibrary.Prompts.Add(new Item { Key = "key_open", Value = "Open" });
                // The key is trimmed before lookup; a known key returns its Value.
                Assert.Equal("Open", " key_open ".ToMultiLanguage());
                // An unknown key comes back unchanged.
                Assert.Equal("key_other", "key_other".ToMultiLanguage());
                // Display text maps to a culture name after trimming; the next call maps a culture
                // name back to its display text.
                Assert.Equal("en-US", MultiLanguage.GetLanguageValueByText(" English "));
                Assert.Equal("中文简体", MultiLanguage.GetLanguageTextByValue("zh-CN"));
                // A language with no file still yields an object, not null.
                Assert.NotNull(MultiLanguage.ReadLanguageXml("xx-none"));
            }
            finally { GlobalLanguage.LanguageLibrary = old; }
            // Setting the default to empty makes the getter return zh-CN.
            GlobalLanguage.DefaultLanguage = "";
            Assert.Equal("zh-CN", GlobalLanguage.DefaultLanguage);
        }

        /// <summary>An HTTP listener on 127.0.0.1 that echoes "METHOD query-or-body".</summary>
        private sealed class LocalServer : IDisposable
        {
            /// <summary>
            /// Started in the constructor and stopped by Dispose, which also ends the Serve loop.
            /// </summary>
            private readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// Base URL with a trailing slash; callers append the path.
            /// </summary>
            public readonly string Url;

            public LocalServer()
            {
                // A TcpListener bound to port 0 gets a free port from the system; the port is read
                // and the socket released so HttpListener can take it.
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Add(Url);
                listener.Start();
                // Requests are served on a background thread, so it cannot keep the test process
                // alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    // GetContext throws once Dispose stops the listener, and the thread then
                    // returns.
                    try { ctx = listener.GetContext(); } catch { return; }
                    string path = ctx.Request.Url.AbsolutePath;
                    // The body is read for every request; for GET the echo uses the query instead.
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    string text = ctx.Request.HttpMethod + " " + (ctx.Request.HttpMethod == "GET" ? ctx.Request.Url.Query.TrimStart('?') : body);
                    // /echo gives 200, /fail 500 and any other path 404; the echo text is written
                    // whatever the status.
                    ctx.Response.StatusCode = path == "/echo" ? 200 : path == "/fail" ? 500 : 404;
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    // Close sends the response before the loop waits for the next request.
                    ctx.Response.Close();
                }
            }

            /// <summary>
            /// Stopping the listener also makes the pending GetContext in Serve throw.
            /// </summary>
            public void Dispose() { listener.Stop(); }
        }
    }
}
