// Stand-in for the PTV Optima traffic-model server and the other HTTP peers the adapter calls: answers every
// request with a file a user writes under <data>/responses/<METHOD>/<path> and saves every request under
// <data>/received/, so the adapter can run on a machine without those servers.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace PtvOptimaStandIn
{
    /// <summary>
    /// Starts the stand-in on 127.0.0.1 at the port of the "StandIn:Port" setting, with the data folder of the
    /// "StandIn:Data" setting (a relative folder is taken from the content root, the working directory; "dotnet run"
    /// starts it in the project folder). Both settings come from appsettings.json, the command line
    /// (<c>--StandIn:Port 1234</c>) or the environment (<c>StandIn__Port=1234</c>). Ctrl+C stops it.
    /// </summary>
    public static class Program
    {
        /// <summary>Port used when "StandIn:Port" is not set.</summary>
        public const int DefaultPort = 5080;

        /// <summary>Data folder used when "StandIn:Data" is not set.</summary>
        public const string DefaultData = "data";

        /// <summary>Builds and runs the web host until it is stopped.</summary>
        public static void Main(string[] args) => Create(args).Run();

        /// <summary>Builds the web host (port 0 takes a free one).</summary>
        public static WebApplication Create(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            int port = builder.Configuration.GetValue("StandIn:Port", DefaultPort);
            string data = builder.Configuration["StandIn:Data"];
            data = Path.GetFullPath(string.IsNullOrWhiteSpace(data) ? DefaultData : data, builder.Environment.ContentRootPath);

            // One line per entry, and no ASP.NET Core request lines beside the stand-in's own (also when
            // appsettings.json is not in the content root, as when a test starts the dll from elsewhere).
            builder.Logging.AddSimpleConsole(options =>
            {
                options.SingleLine = true;
                options.TimestampFormat = "HH:mm:ss.fff ";
            });
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(options =>
            {
                options.Limits.MaxRequestBodySize = null;
                options.Listen(IPAddress.Loopback, port);
            });

            WebApplication app = builder.Build();
            ILogger logger = app.Services.GetRequiredService<ILoggerFactory>().CreateLogger("PtvOptimaStandIn");
            var handler = new StandInHandler(data, logger);
            logger.LogInformation("Data folder: {Data}", data);
            app.Run(context => handler.HandleAsync(context));
            return app;
        }
    }

    /// <summary>
    /// Handles every request, whatever its method and path: saves it as a file in <c>&lt;data&gt;/received/</c>,
    /// answers it from <c>&lt;data&gt;/responses/</c> and logs one line. Safe for concurrent requests; request and
    /// response bodies are streamed, never held whole in memory.
    /// </summary>
    public sealed class StandInHandler
    {
        private const int BufferSize = 81920;
        private const string PlainText = "text/plain; charset=utf-8";
        private readonly string responsesFolder;
        private readonly string receivedFolder;
        private readonly ILogger logger;
        private readonly object gate = new object();
        private long counter;

        /// <summary>Creates the handler over the absolute data folder <paramref name="data"/>.</summary>
        public StandInHandler(string data, ILogger logger)
        {
            this.responsesFolder = Path.Combine(data, "responses");
            this.receivedFolder = Path.Combine(data, "received");
            this.logger = logger;
            Directory.CreateDirectory(this.responsesFolder);
            Directory.CreateDirectory(this.receivedFolder);
        }

        /// <summary>Saves the request, answers it and logs "METHOD path?query -> status, body N bytes".</summary>
        public async Task HandleAsync(HttpContext context)
        {
            HttpRequest request = context.Request;
            string target = request.Path.Value + request.QueryString.Value;
            long bodyLength = 0;
            try
            {
                bodyLength = await this.SaveRequestAsync(request, context.RequestAborted);
                await this.AnswerAsync(context);
                this.logger.LogInformation("{Method} {Target} -> {Status}, body {Length} bytes",
                    request.Method, target, context.Response.StatusCode, bodyLength);
            }
            catch (Exception e) when (e is BadHttpRequestException || context.RequestAborted.IsCancellationRequested)
            {
                // The client went away or sent a broken body: nothing is saved (see SaveRequestAsync).
                if (!context.Response.HasStarted)
                {
                    context.Response.StatusCode = StatusCodes.Status400BadRequest;
                }
                this.logger.LogWarning("{Method} {Target} -> not read whole: {Type}: {Error}",
                    request.Method, target, e.GetType().Name, e.Message);
            }
            catch (Exception e)
            {
                this.logger.LogError("{Method} {Target} -> 500, body {Length} bytes: {Type}: {Error}",
                    request.Method, target, bodyLength, e.GetType().Name, e.Message);
                if (!context.Response.HasStarted)
                {
                    context.Response.Clear();
                    context.Response.StatusCode = StatusCodes.Status500InternalServerError;
                    context.Response.ContentType = PlainText;
                    await context.Response.WriteAsync("Stand-in error: " + e.Message + "\n");
                }
            }
        }

        /// <summary>
        /// Writes the request to <c>received/&lt;UTC time&gt;-&lt;counter&gt;-&lt;METHOD&gt;-&lt;path&gt;.txt</c>: lines "Method:",
        /// "Path:", "Query:", "Content-Type:", an empty line, then the body's bytes as sent. The file is written under a
        /// ".partial" name and renamed when complete. Returns the body's length.
        /// </summary>
        private async Task<long> SaveRequestAsync(HttpRequest request, CancellationToken cancellation)
        {
            string final = Path.Combine(this.receivedFolder, this.NextFileName(request.Method, request.Path.Value));
            string partial = final + ".partial";
            string head = "Method: " + request.Method + "\n"
                + "Path: " + request.Path.Value + "\n"
                + "Query: " + request.QueryString.Value + "\n"
                + "Content-Type: " + request.ContentType + "\n"
                + "\n";
            Directory.CreateDirectory(this.receivedFolder);
            try
            {
                long length;
                using (var file = new FileStream(partial, FileMode.CreateNew, FileAccess.Write, FileShare.Read, BufferSize, FileOptions.Asynchronous))
                {
                    byte[] headBytes = Encoding.UTF8.GetBytes(head);
                    await file.WriteAsync(headBytes, 0, headBytes.Length, cancellation);
                    await request.Body.CopyToAsync(file, BufferSize, cancellation);
                    length = file.Position - headBytes.Length;
                }
                File.Move(partial, final);
                return length;
            }
            catch
            {
                TryDelete(partial);
                throw;
            }
        }

        /// <summary>A unique, sortable file name: the time and the counter are taken together, in arrival order.</summary>
        private string NextFileName(string method, string path)
        {
            long number;
            DateTime time;
            lock (this.gate)
            {
                number = ++this.counter;
                time = DateTime.UtcNow;
            }
            string safePath = Sanitize(path.Trim('/'), 80);
            return time.ToString("yyyyMMdd'T'HHmmss'.'fffffff'Z'", CultureInfo.InvariantCulture)
                + "-" + number.ToString("D6", CultureInfo.InvariantCulture)
                + "-" + Sanitize(method, 20)
                + "-" + (safePath.Length == 0 ? "_" : safePath) + ".txt";
        }

        /// <summary>
        /// Answers from <c>responses/&lt;METHOD&gt;/&lt;path&gt;</c>: status 200 (or the number in the sibling file
        /// <c>&lt;path&gt;.status</c>) with the file's content. A ".status" file alone answers its status with no body.
        /// Neither file: 404. A path that leaves the responses folder: 400. A path that is a folder: its "index" file.
        /// </summary>
        private async Task AnswerAsync(HttpContext context)
        {
            HttpResponse response = context.Response;
            string file = this.ResponseFile(context.Request.Method, context.Request.Path.Value);
            if (file == null)
            {
                response.StatusCode = StatusCodes.Status400BadRequest;
                response.ContentType = PlainText;
                await response.WriteAsync("Bad path.\n", context.RequestAborted);
                return;
            }

            bool hasBody = File.Exists(file);
            bool hasStatus = File.Exists(file + ".status");
            if (!hasBody && !hasStatus)
            {
                response.StatusCode = StatusCodes.Status404NotFound;
                response.ContentType = PlainText;
                await response.WriteAsync("No response file " + Path.GetRelativePath(this.responsesFolder, file) + "\n", context.RequestAborted);
                return;
            }

            response.StatusCode = hasStatus ? ReadStatus(file + ".status") : StatusCodes.Status200OK;
            if (!hasBody || response.StatusCode == StatusCodes.Status204NoContent || response.StatusCode == StatusCodes.Status304NotModified)
            {
                return;
            }
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete, BufferSize, FileOptions.Asynchronous))
            {
                response.ContentType = await GuessContentTypeAsync(stream);
                response.ContentLength = stream.Length;
                stream.Position = 0;
                if (!HttpMethods.IsHead(context.Request.Method))
                {
                    await stream.CopyToAsync(response.Body, BufferSize, context.RequestAborted);
                }
            }
        }

        /// <summary>
        /// The response file of a method and path, or null when a part of the path is "." or ".." or holds a
        /// backslash, or the result is not inside the responses folder.
        /// </summary>
        private string ResponseFile(string method, string path)
        {
            string file = this.responsesFolder;
            foreach (string part in (method + "/" + path).Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                if (part == "." || part == ".." || part.Contains('\\'))
                {
                    return null;
                }
                file = Path.Combine(file, part);
            }
            // A path that is also a folder (".../group" beside ".../group/5") is answered by the folder's "index" file.
            file = Path.GetFullPath(Directory.Exists(file) ? Path.Combine(file, "index") : file);
            return file.StartsWith(this.responsesFolder + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? file : null;
        }

        /// <summary>The status code in a ".status" file (a number from 200 to 599, blanks around it allowed).</summary>
        private static int ReadStatus(string statusFile)
        {
            string text = File.ReadAllText(statusFile).Trim();
            if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out int status) || status < 200 || status > 599)
            {
                throw new InvalidDataException(statusFile + " holds \"" + text + "\", not a status code from 200 to 599");
            }
            return status;
        }

        /// <summary>
        /// The content type from the file's first character that is not a blank (after a UTF-8 byte-order mark):
        /// "&lt;" is XML, "{" or "[" is JSON, anything else (also CSV) is plain UTF-8 text.
        /// </summary>
        private static async Task<string> GuessContentTypeAsync(Stream stream)
        {
            byte[] start = new byte[256];
            int count = await stream.ReadAsync(start, 0, start.Length);
            int i = count >= 3 && start[0] == 0xEF && start[1] == 0xBB && start[2] == 0xBF ? 3 : 0;
            while (i < count && (start[i] == ' ' || start[i] == '\t' || start[i] == '\r' || start[i] == '\n'))
            {
                i++;
            }
            char first = i < count ? (char)start[i] : '\0';
            return first == '<' ? "application/xml"
                : first == '{' || first == '[' ? "application/json"
                : PlainText;
        }

        /// <summary>The text with every character but letters, digits, '.', '-' and '_' made '_', cut to <paramref name="max"/>.</summary>
        private static string Sanitize(string text, int max)
        {
            var result = new StringBuilder(Math.Min(text.Length, max));
            foreach (char c in text)
            {
                if (result.Length == max)
                {
                    break;
                }
                result.Append(char.IsAsciiLetterOrDigit(c) || c == '.' || c == '-' || c == '_' ? c : '_');
            }
            return result.ToString();
        }

        private static void TryDelete(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (IOException)
            {
            }
        }
    }
}
