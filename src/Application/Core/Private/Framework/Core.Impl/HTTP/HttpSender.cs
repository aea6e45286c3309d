using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Core.HTTP
{
    /// <summary>
    /// Posts one request at a time without blocking the frame; <see cref="Update"/> hands the answer to the
    /// request's callback on the main thread.
    /// </summary>
    public class HttpSender
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        private Task<HttpResponseMessage> _request;
        private OnResponseReceived _callback;

        public bool IsBusy
        {
            get { return _request != null; }
        }

        public SendStatus Send(string url, byte[] body, string contentType, OnResponseReceived callback)
        {
            Uri uri;
            if (IsBusy || !Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                return SendStatus.NET_ERROR;
            }

            ByteArrayContent content = new ByteArrayContent(body);
            content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
            _callback = callback;
            _request = Client.PostAsync(uri, content);
            return SendStatus.OK;
        }

        public void Update()
        {
            if (_request == null || !_request.IsCompleted)
            {
                return;
            }

            ResponseArgs args = new ResponseArgs();
            if (_request.Status == TaskStatus.RanToCompletion)
            {
                using (HttpResponseMessage response = _request.Result)
                {
                    args.Status = response.IsSuccessStatusCode ? NetStatus.OK : NetStatus.ERROR;
                    args.Error = response.IsSuccessStatusCode ? null : response.ReasonPhrase;
                }
            }
            else
            {
                args.Status = NetStatus.ERROR;
                args.Error = _request.Exception != null ? _request.Exception.GetBaseException().Message : "request cancelled";
            }

            OnResponseReceived callback = _callback;
            _request = null;
            _callback = null;
            callback(args);
        }
    }
}
