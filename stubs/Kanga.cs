// Stand-in for the Kanga client and the game's server: the reply to ENDPOINT is ENDPOINT.json in serverFolder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Kanga
{
    public class Request
    {
        public string method;
        public string endpoint;
        public bool cacheToDisk;
        public RequestData requestData = new RequestData();
    }

    public class RequestData
    {
        public Hashtable args = new Hashtable();
    }

    public class BaseOptions
    {
        public string requestGroupId;
        /// <summary>
        /// Seconds for which a reply cached to disk is handed to cacheCallback.
        /// </summary>
        public int cacheTimeOut;

        public virtual void UpdateArgs(Hashtable args)
        {
        }
    }

    public class ResponseObjectHandler
    {
        public JsonElement json;
    }

    public class Server
    {
        public static readonly Server Instance = new Server();

        public string serverFolder = Path.Combine(AppContext.BaseDirectory, "server");
        public string cacheFolder = Path.Combine(AppContext.BaseDirectory, "cache");

        readonly List<Action> m_queue = new List<Action>();

        public void QueueRequest(Request request, string requestGroupId, Action<Hashtable> errorCallback,
            Action<ResponseObjectHandler> successCallback, Action<ResponseObjectHandler> cacheCallback, int cacheTimeOut)
        {
            m_queue.Add(() => Send(request, errorCallback, successCallback, cacheCallback, cacheTimeOut));
        }

        public void SendQueuedRequests()
        {
            var queued = m_queue.ToArray();
            m_queue.Clear();
            foreach (var send in queued)
            {
                send();
            }
        }

        void Send(Request request, Action<Hashtable> errorCallback, Action<ResponseObjectHandler> successCallback,
            Action<ResponseObjectHandler> cacheCallback, int cacheTimeOut)
        {
            string cacheFile = Path.Combine(cacheFolder, request.endpoint + ".json");
            if (request.cacheToDisk && File.Exists(cacheFile)
                && (DateTime.UtcNow - File.GetLastWriteTimeUtc(cacheFile)).TotalSeconds < cacheTimeOut)
            {
                cacheCallback(Reply(File.ReadAllText(cacheFile)));
            }

            string replyFile = Path.Combine(serverFolder, request.endpoint + ".json");
            if (!File.Exists(replyFile))
            {
                errorCallback(new Hashtable { { "error", "no reply for " + request.endpoint + " in " + serverFolder } });
                return;
            }
            string reply = File.ReadAllText(replyFile);
            if (request.cacheToDisk)
            {
                Directory.CreateDirectory(cacheFolder);
                File.WriteAllText(cacheFile, reply);
            }
            successCallback(Reply(reply));
        }

        static ResponseObjectHandler Reply(string json)
        {
            return new ResponseObjectHandler { json = JsonDocument.Parse(json).RootElement };
        }
    }
}
