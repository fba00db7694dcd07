// Stands in for the control system's SIMPL# HTTP and HTTPS clients (Crestron.SimplSharp.Net.Http
// and .Https), which host this code on site. Both namespaces share the one transport below, which
// sends real requests through System.Net.Http.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace Crestron.SimplSharp.Net
{
    public class HeaderEntry
    {
        public readonly string Name;
        public readonly string Value;

        public HeaderEntry(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public override string ToString()
        {
            return Name + ": " + Value;
        }
    }

    public class HeaderCollection : IEnumerable<HeaderEntry>
    {
        private readonly List<HeaderEntry> entries = new List<HeaderEntry>();

        public int Count { get { return entries.Count; } }

        public void AddHeader(HeaderEntry header)
        {
            entries.Add(header);
        }

        public IEnumerator<HeaderEntry> GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class UrlParser
    {
        public Uri Uri { get; private set; }

        public void Parse(string url)
        {
            Uri = new Uri(url);
        }
    }

    public class ClientRequest<TRequestType> where TRequestType : struct, Enum
    {
        public readonly UrlParser Url = new UrlParser();
        public readonly HeaderCollection Header = new HeaderCollection();
        public TRequestType RequestType;
        public string ContentString;
        public Encoding Encoding = Encoding.UTF8;
    }

    public class ClientResponse
    {
        internal byte[] Content = new byte[0];

        public int Code { get; internal set; }
        public Encoding Encoding = Encoding.UTF8;
        public readonly HeaderCollection Header = new HeaderCollection();

        public string ContentString { get { return Encoding.GetString(Content); } }
    }

    internal static class Transport
    {
        private static readonly HttpClient verifying = new HttpClient(new HttpClientHandler { UseCookies = false });
        private static readonly HttpClient trusting = new HttpClient(new HttpClientHandler
        {
            UseCookies = false,
            ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator,
        });

        /// <summary>
        /// Sends the request as it is set, a Content-Type header on the content, and fills the
        /// response with the status code, the headers and the body's bytes. A request that can't
        /// reach the server throws, as the host's client does.
        /// </summary>
        internal static TResponse Dispatch<TRequestType, TResponse>(ClientRequest<TRequestType> request, bool verify)
            where TRequestType : struct, Enum
            where TResponse : ClientResponse, new()
        {
            HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(request.RequestType.ToString().ToUpperInvariant()), request.Url.Uri);
            if (request.ContentString != null)
            {
                message.Content = new ByteArrayContent(request.Encoding.GetBytes(request.ContentString));
            }
            foreach (HeaderEntry header in request.Header)
            {
                if (!message.Headers.TryAddWithoutValidation(header.Name, header.Value) && message.Content != null)
                {
                    message.Content.Headers.TryAddWithoutValidation(header.Name, header.Value);
                }
            }

            using (HttpResponseMessage reply = (verify ? verifying : trusting).Send(message))
            {
                TResponse response = new TResponse();
                response.Code = (int)reply.StatusCode;
                response.Content = reply.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                foreach (var header in reply.Headers.Concat(reply.Content.Headers))
                {
                    response.Header.AddHeader(new HeaderEntry(header.Key, string.Join(", ", header.Value)));
                }
                return response;
            }
        }
    }
}

namespace Crestron.SimplSharp.Net.Http
{
    public enum RequestType { Get, Post }

    public class HttpHeader : HeaderEntry
    {
        public HttpHeader(string name, string value) : base(name, value) { }
    }

    public class HttpClientRequest : ClientRequest<RequestType> { }

    public class HttpClientResponse : ClientResponse { }

    public class HttpClient
    {
        public HttpClientResponse Dispatch(HttpClientRequest request)
        {
            return Transport.Dispatch<RequestType, HttpClientResponse>(request, true);
        }
    }
}

namespace Crestron.SimplSharp.Net.Https
{
    public enum RequestType { Get, Post }

    public class HttpsHeader : HeaderEntry
    {
        public HttpsHeader(string name, string value) : base(name, value) { }
    }

    public class HttpsClientRequest : ClientRequest<RequestType> { }

    public class HttpsClientResponse : ClientResponse { }

    public class HttpsClient
    {
        /// <summary>
        /// With either check off, any server certificate is accepted.
        /// </summary>
        public bool PeerVerification = true;
        public bool HostVerification = true;

        public HttpsClientResponse Dispatch(HttpsClientRequest request)
        {
            return Transport.Dispatch<RequestType, HttpsClientResponse>(request, PeerVerification && HostVerification);
        }
    }
}
