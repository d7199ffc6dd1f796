// Small working replacement of the App42 cloud SDK and its server, in process: every call is
// answered through the given App42CallBack before it returns. Storage, queues and the log are
// files under the folder named by APP42_DIR; a folder that can't be used answers every call with
// an App42Exception (no connection).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace com.shephertz.app42.paas.sdk.csharp
{
    public interface App42CallBack
    {
        void OnSuccess(object response);
        void OnException(Exception e);
    }

    public class App42Exception : Exception
    {
        /// <summary>No document matched the query.</summary>
        public const int NotFound = 2608;
        /// <summary>The server could not be reached.</summary>
        public const int NoConnection = 1;

        private readonly int _appErrorCode;

        public App42Exception(string message, int appErrorCode) : base(message)
        {
            _appErrorCode = appErrorCode;
        }

        public int GetAppErrorCode()
        {
            return _appErrorCode;
        }
    }

    public static class App42API
    {
        /// <summary>
        /// Both keys are ignored here, whereas the App42 SDK needs them to sign and send every
        /// request to its server.
        /// </summary>
        public static void Initialize(string apiKey, string secretKey)
        {
        }

        public static storage.StorageService BuildStorageService() { return new storage.StorageService(); }
        public static message.QueueService BuildQueueService() { return new message.QueueService(); }
        public static log.LogService BuildLogService() { return new log.LogService(); }
        public static timer.TimerService BuildTimerService() { return new timer.TimerService(); }
    }

    /// <summary>The server's side: its folder, its files and the answer to each call.</summary>
    internal static class Server
    {
        public static string Folder(string part)
        {
            string root = Environment.GetEnvironmentVariable("APP42_DIR");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".craftgame-app42");
            string dir = Path.Combine(root, part);
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static List<T> Load<T>(string file)
        {
            return File.Exists(file) ? JsonSerializer.Deserialize<List<T>>(File.ReadAllText(file)) : new List<T>();
        }

        public static void Save<T>(string file, List<T> items)
        {
            var options = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            File.WriteAllText(file, JsonSerializer.Serialize(items, options));
        }

        public static string Now()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff") + "Z";
        }

        public static void Answer(App42CallBack callBack, Func<object> work)
        {
            object result;
            try
            {
                // Only an App42Exception or a file error reaches OnException; any other error,
                // such as the FormatException that JSON.Parse throws on bad JSON, is thrown back
                // to the caller instead, whereas the SDK hands every failed call to OnException.
                result = work();
            }
            catch (App42Exception e)
            {
                callBack.OnException(e);
                return;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                callBack.OnException(new App42Exception("No connection: " + e.Message, App42Exception.NoConnection));
                return;
            }
            callBack.OnSuccess(result);
        }
    }
}

namespace com.shephertz.app42.paas.sdk.csharp.storage
{
    using System.Globalization;
    using System.Linq;
    using SimpleJSON;

    public class Storage
    {
        private readonly IList<JSONDocument> _docs;
        private readonly long _recordCount;

        internal Storage(IList<JSONDocument> docs, long recordCount)
        {
            _docs = docs;
            _recordCount = recordCount;
        }

        public IList<JSONDocument> GetJsonDocList()
        {
            return _docs;
        }

        public long GetRecordCount()
        {
            return _recordCount;
        }

        public override string ToString()
        {
            return "[" + string.Join(",", _docs.Select(d => d.GetJsonDoc())) + "]";
        }

        public class JSONDocument
        {
            public string DocId { get; set; }
            public string CreatedAt { get; set; }
            public string UpdatedAt { get; set; }
            public string Json { get; set; }

            public string GetDocId() { return DocId; }
            public string GetUpdatedAt() { return UpdatedAt; }
            public string GetJsonDoc() { return Json; }
        }
    }

    public class StorageService
    {
        private static string FileOf(string dbName, string collectionName)
        {
            return Path.Combine(Server.Folder(Path.Combine("storage", dbName)), collectionName + ".json");
        }

        private static string ValueOf(Storage.JSONDocument doc, string key)
        {
            return (string)JSON.Parse(doc.Json)[key];
        }

        private static double NumberOf(Storage.JSONDocument doc, string key)
        {
            double.TryParse(ValueOf(doc, key), NumberStyles.Float, CultureInfo.InvariantCulture, out double number);
            return number;
        }

        public void InsertJSONDocument(string dbName, string collectionName, string json, App42CallBack callBack)
        {
            Server.Answer(callBack, () =>
            {
                string file = FileOf(dbName, collectionName);
                List<Storage.JSONDocument> docs = Server.Load<Storage.JSONDocument>(file);
                // The parsed result is thrown away: parsing only makes bad JSON fail before the
                // document is added and the file is saved.
                JSON.Parse(json);
                string now = Server.Now();
                var doc = new Storage.JSONDocument { DocId = Guid.NewGuid().ToString("N"), CreatedAt = now, UpdatedAt = now, Json = json };
                docs.Add(doc);
                Server.Save(file, docs);
                return new Storage(new List<Storage.JSONDocument> { doc }, 1);
            });
        }

        public void FindDocumentByKeyValue(string dbName, string collectionName, string key, string value, App42CallBack callBack)
        {
            Server.Answer(callBack, () =>
            {
                List<Storage.JSONDocument> found = Server.Load<Storage.JSONDocument>(FileOf(dbName, collectionName))
                    .Where(d => ValueOf(d, key) == value).ToList();
                if (found.Count == 0) throw new App42Exception("No document found", App42Exception.NotFound);
                return new Storage(found, found.Count);
            });
        }

        public void UpdateDocumentByKeyValue(string dbName, string collectionName, string key, string value, string json, App42CallBack callBack)
        {
            Server.Answer(callBack, () =>
            {
                string file = FileOf(dbName, collectionName);
                List<Storage.JSONDocument> docs = Server.Load<Storage.JSONDocument>(file);
                List<Storage.JSONDocument> found = docs.Where(d => ValueOf(d, key) == value).ToList();
                if (found.Count == 0) throw new App42Exception("No document found", App42Exception.NotFound);
                // Parsed before any document is changed, so bad JSON leaves the file as it was.
                JSON.Parse(json);
                foreach (Storage.JSONDocument doc in found)
                {
                    doc.Json = json;
                    doc.UpdatedAt = Server.Now();
                }
                Server.Save(file, docs);
                return new Storage(found, found.Count);
            });
        }

        /// <summary>The first max documents, highest value of the numeric key first.</summary>
        public void FindDocumentsOrderByDescending(string dbName, string collectionName, string key, int max, App42CallBack callBack)
        {
            Server.Answer(callBack, () =>
            {
                List<Storage.JSONDocument> docs = Server.Load<Storage.JSONDocument>(FileOf(dbName, collectionName))
                    .OrderByDescending(d => NumberOf(d, key)).Take(max).ToList();
                return new Storage(docs, docs.Count);
            });
        }

        /// <summary>The count of documents whose numeric key is greater than the value, with no documents.</summary>
        public void FindCountOfDocumentsGreaterThan(string dbName, string collectionName, string key, double value, App42CallBack callBack)
        {
            Server.Answer(callBack, () =>
            {
                long count = Server.Load<Storage.JSONDocument>(FileOf(dbName, collectionName)).Count(d => NumberOf(d, key) > value);
                return new Storage(new List<Storage.JSONDocument>(), count);
            });
        }
    }
}

namespace com.shephertz.app42.paas.sdk.csharp.message
{
    using System.Linq;

    public class Queue
    {
        private readonly IList<Message> _messages;

        internal Queue(IList<Message> messages)
        {
            _messages = messages;
        }

        public IList<Message> GetMessageList()
        {
            return _messages;
        }

        public class Message
        {
            public string payLoad { get; set; }
            public string MessageId { get; set; }
            public DateTime ExpiresAt { get; set; }

            public string GetMessageId() { return MessageId; }
        }
    }

    public class QueueService
    {
        private static string FileOf(string queueName)
        {
            return Path.Combine(Server.Folder("queue"), queueName + ".json");
        }

        /// <summary>Keeps the message until expiryTime milliseconds have passed.</summary>
        public void SendMessage(string queueName, string message, long expiryTime, App42CallBack callBack)
        {
            Server.Answer(callBack, () =>
            {
                string file = FileOf(queueName);
                List<Queue.Message> messages = Server.Load<Queue.Message>(file);
                var sent = new Queue.Message { payLoad = message, MessageId = Guid.NewGuid().ToString("N"), ExpiresAt = DateTime.UtcNow.AddMilliseconds(expiryTime) };
                messages.Add(sent);
                Server.Save(file, messages);
                return new Queue(new List<Queue.Message> { sent });
            });
        }

        /// <summary>The messages that have not expired yet, oldest first; expired ones are dropped.</summary>
        public void GetMessages(string queueName, App42CallBack callBack)
        {
            Server.Answer(callBack, () =>
            {
                string file = FileOf(queueName);
                List<Queue.Message> messages = Server.Load<Queue.Message>(file).Where(m => m.ExpiresAt > DateTime.UtcNow).ToList();
                Server.Save(file, messages);
                return new Queue(messages);
            });
        }
    }
}

namespace com.shephertz.app42.paas.sdk.csharp.log
{
    public class LogService
    {
        private static void Append(string level, string message, string module, App42CallBack callBack)
        {
            Server.Answer(callBack, () =>
            {
                // The line goes to a local text file, and OnSuccess gets back the message string
                // itself rather than the log object the SDK answers with.
                File.AppendAllText(Path.Combine(Server.Folder("log"), "log.txt"), Server.Now() + " " + level + " " + module + ": " + message + Environment.NewLine);
                return message;
            });
        }

        public void Info(string message, string module, App42CallBack callBack)
        {
            Append("INFO", message, module, callBack);
        }

        public void Error(string message, string module, App42CallBack callBack)
        {
            Append("ERROR", message, module, callBack);
        }
    }
}

namespace com.shephertz.app42.paas.sdk.csharp.timer
{
    public class Timer
    {
        private readonly DateTime _currentTime;

        internal Timer(DateTime currentTime)
        {
            _currentTime = currentTime;
        }

        public DateTime GetCurrentTime()
        {
            return _currentTime;
        }
    }

    public class TimerService
    {
        public void GetCurrentTime(App42CallBack callBack)
        {
            Server.Answer(callBack, () =>
            {
                // The folder is touched only so that an unusable folder answers with no
                // connection, as the other services do; the time comes from this machine's own UTC
                // clock, not from a server as in App42.
                Server.Folder(string.Empty);
                return new Timer(DateTime.UtcNow);
            });
        }
    }
}
