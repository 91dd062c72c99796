/*
 * Sends synchronous HTTP requests to routes under one base address and packs the outcome into a
 * Response. GetData builds a GET and SendData a POST with a UTF-8 JSON body. Both build the
 * address with Address and hand the request to Send, which adds the key header, blocks for the
 * reply and reads the body as text. The listed transport failures come back as a 503 Response
 * instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Core_Details_Portable
{
    /// <summary>
    /// REST transport used by every record class: GET with the parameters as a query string, POST with a JSON body.
    /// </summary>
    public class DataTransfer_Web
    {
        /// <summary>
        /// One static client is shared by all instances. The 30-second timeout applies to every
        /// request, and a timeout surfaces as TaskCanceledException, which Send catches.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly string BaseUri;

        public enum DataType { JSON }

        public static class ResponseCode
        {
            public const HttpStatusCode Ok = HttpStatusCode.OK;
        }

        /// <summary>
        /// An HTTP status that compares with HttpStatusCode and shows as its number.
        /// </summary>
        public struct StatusCode : IEquatable<StatusCode>
        {
            private readonly int Code;

            public StatusCode(int code) { Code = code; }

            /// <summary>
            /// Lets Response.Status be assigned from and compared with HttpStatusCode, so Status ==
            /// ResponseCode.Ok compares 200 with 200.
            /// </summary>
            public static implicit operator StatusCode(HttpStatusCode code) => new StatusCode((int)code);
            public static bool operator ==(StatusCode a, StatusCode b) => a.Code == b.Code;
            public static bool operator !=(StatusCode a, StatusCode b) => a.Code != b.Code;
            public bool Equals(StatusCode other) => Code == other.Code;
            public override bool Equals(object obj) => obj is StatusCode other && Equals(other);
            public override int GetHashCode() => Code;
            public override string ToString() => Code.ToString();
        }

        public class Response
        {
            public StatusCode Status;
            public string Message;
            public string Data;
        }

        public DataTransfer_Web(string baseUri)
        {
            // Trailing slashes are removed so that Address can add exactly one; a null base
            // becomes empty.
            BaseUri = (baseUri ?? string.Empty).TrimEnd('/');
        }

        public Response GetData(string route, Dictionary<string, string> parameters, string key)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, Address(route, parameters)), key);
        }

        public Response SendData(string route, Dictionary<string, string> parameters, string body, DataType type, string key)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Address(route, parameters));
            request.Content = new StringContent(body ?? string.Empty, Encoding.UTF8, "application/json");
            return Send(request, key);
        }

        private string Address(string route, Dictionary<string, string> parameters)
        {
            // Base "api" and route "/items" give "api/items". The route must not be null.
            string address = BaseUri + "/" + route.TrimStart('/');
            if (parameters != null && parameters.Count > 0)
                address += "?" + string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
            return address;
        }

        private static Response Send(HttpRequestMessage request, string key)
        {
            try
            {
                // TryAddWithoutValidation adds the key without the usual header-format checks.
                request.Headers.TryAddWithoutValidation("X-Api-Key", key);
                using (HttpResponseMessage reply = Client.Send(request))
                {
                    // Blocks the calling thread until the whole body has been read.
                    string body = reply.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    // Data always carries the body. Message holds the reason phrase on success or
                    // when the body is empty, and otherwise the error body, so a 400 with body
                    // "bad id" gives Message "bad id".
                    return new Response
                    {
                        Status = reply.StatusCode,
                        Data = body,
                        Message = reply.IsSuccessStatusCode || body.Length == 0 ? reply.ReasonPhrase : body
                    };
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is InvalidOperationException || ex is TaskCanceledException || ex is UriFormatException)
            {
                // These four exception types become a 503 Response with the exception text and
                // empty Data, so callers check Status instead of catching. Other exceptions still
                // propagate.
                return new Response { Status = HttpStatusCode.ServiceUnavailable, Message = ex.Message, Data = string.Empty };
            }
        }
    }
}
