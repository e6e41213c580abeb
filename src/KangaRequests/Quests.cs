using System;
using System.Collections;
using System.Collections.Generic;
using Kanga;

namespace KangaRequests
{
    /// <summary>
    /// Make server calls to get quest information.
    /// </summary>
    public static class Quests
    {
        /// <summary>
        /// Get the quests for the current level for the player.
        /// </summary>
        /// <param name="options">Options for the request</param>
        /// <param name="errorCallback">Called if there was an error</param>
        /// <param name="successCallback">Called if the request was able to communicate with the server. Still need to check error inside the response though</param>
        /// <param name="cacheCallback">Called with cached data</param>
        public static void GetQuests(
            QuestsOptions options,
            Action<Hashtable> errorCallback,
            Action<ResponseObjectHandler> successCallback,
            Action<ResponseObjectHandler> cacheCallback)
        {
            // --Create the Request
            var request = new Request
            {
                method = "GET",
                endpoint = "quests",
                cacheToDisk = true
            };

            // --Append the args
            options.UpdateArgs(request.requestData.args);

            // --Queue the Request
            // The request is only queued here, not sent, so any callback fires later. A
            // requestGroupId lets it be sent together with other queued requests, and cacheTimeOut
            // bounds how long the disk-cached reply is used.
            Kanga.Server.Instance.QueueRequest(request, options.requestGroupId, errorCallback, successCallback, cacheCallback, options.cacheTimeOut);
        }


        #region Various Options

        /// <summary>
        /// Options for GetQuests. Extend UpdateArgs here if the quests endpoint needs extra
        /// arguments.
        /// </summary>
        public class QuestsOptions : BaseOptions
        {
            public QuestsOptions()
            {
            }

            /// <summary>
            /// Adds no arguments of its own; the endpoint takes only what BaseOptions writes into
            /// args.
            /// </summary>
            public override void UpdateArgs(Hashtable args)
            {
                base.UpdateArgs(args);
            }
        }

        #endregion

    }
}
