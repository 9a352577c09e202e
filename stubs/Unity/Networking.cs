// Stand-in for Unity's UnityEngine.Networking: UnityWebRequest really sends over HTTP, and completes before the coroutine goes on.
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        private readonly string url;
        private readonly string method;

        public UploadHandlerRaw uploadHandler;
        public DownloadHandlerBuffer downloadHandler;
        public long responseCode;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public void SetRequestHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>Sends the request; responseCode is the server's status, 0 when no server answers.</summary>
        public object SendWebRequest()
        {
            HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), url);
            if (uploadHandler != null)
            {
                message.Content = new ByteArrayContent(uploadHandler.data);
            }
            foreach (KeyValuePair<string, string> header in headers)
            {
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                {
                    message.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            try
            {
                responseCode = (long)client.Send(message).StatusCode;
            }
            catch (HttpRequestException)
            {
                responseCode = 0;
            }
            // Returns null where Unity returns a UnityWebRequestAsyncOperation, so a coroutine
            // yielding it moves straight on. The response body is dropped rather than kept in
            // downloadHandler.
            return null;
        }
    }

    public class UploadHandlerRaw
    {
        public byte[] data;

        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }
    }

    public class DownloadHandlerBuffer
    {
    }
}
