// Stand-in for the outside HTTP library Com.HP.App.HPToolkit.HPProxy: builds HTTP/1.1 requests and
// exchanges one request and its response over an open stream.
using System;
using System.IO;
using System.Text;
using Com.HP.App.LogTools;

namespace Com.HP.App.HPToolkit.HPProxy
{
    /// <summary>
    /// How an exchange ended: a whole response was read, or the stream failed.
    /// </summary>
    public enum HttpProxyReturnValue
    {
        SUCCESS,
        SUCCESS_WITH_ACCUMULATED_WARNING,
        STREAM_READ_EXCEPTION,
        STREAM_WRITE_EXCEPTION
    }

    /// <summary>
    /// An HTTP/1.1 request for one URI.
    /// </summary>
    public class HttpRequest
    {
        public enum MethodFilter { GET, POST, PUT, DELETE }

        private string _uri;
        private MethodFilter _method;
        private string _password;
        private string _body;

        public HttpRequest(string uri)
        {
            _uri = uri;
        }

        public MethodFilter Method
        {
            get { return _method; }
            set { _method = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        /// <summary>
        /// The whole request text: request line, headers, blank line and the body.
        /// </summary>
        public string Request
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(_method).Append(' ').Append(_uri).Append(" HTTP/1.1\r\n");
                sb.Append("Host: localhost\r\n");
                if (!string.IsNullOrEmpty(_password))
                {
                    string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(":" + _password));
                    sb.Append("Authorization: Basic ").Append(credentials).Append("\r\n");
                }
                if (_body != null)
                {
                    sb.Append("Content-Type: text/xml\r\n");
                    sb.Append("Content-Length: ").Append(Encoding.UTF8.GetByteCount(_body)).Append("\r\n");
                }
                sb.Append("\r\n").Append(_body);
                return sb.ToString();
            }
        }
    }

    /// <summary>
    /// The status of an HTTP response.
    /// </summary>
    public class HttpResponse
    {
        private string _responseCode;
        private string _responseCodeMessage;

        public HttpResponse(string responseCode, string responseCodeMessage)
        {
            _responseCode = responseCode;
            _responseCodeMessage = responseCodeMessage;
        }

        public string ResponseCode
        {
            get { return _responseCode; }
        }

        public string ResponseCodeMessage
        {
            get { return _responseCodeMessage; }
        }
    }

    /// <summary>
    /// Writes one request to a stream and reads its response, leaving the stream open for the next.
    /// </summary>
    public class HttpProxy
    {
        private HPLogger _logger;
        private string _rawResponse;
        private string _location;
        private HttpResponse _response;
        private byte[] _responseData;

        public HttpProxy(HPLogger logger)
        {
            _logger = logger;
        }

        public string RawResponse
        {
            get { return _rawResponse; }
        }

        public string Location
        {
            get { return _location; }
        }

        public HttpResponse Response
        {
            get { return _response; }
        }

        public byte[] ResponseData
        {
            get { return _responseData; }
        }

        public HttpProxyReturnValue DoRequest(Stream stream, string request)
        {
            try
            {
                byte[] requestBytes = Encoding.UTF8.GetBytes(request);
                stream.Write(requestBytes, 0, requestBytes.Length);
                stream.Flush();
            }
            catch (Exception ex)
            {
                _logger.LogError("HttpProxy write failed: " + ex.Message, LogMessageType.Detailed);
                return HttpProxyReturnValue.STREAM_WRITE_EXCEPTION;
            }
            try
            {
                ReadResponse(stream);
                return HttpProxyReturnValue.SUCCESS;
            }
            catch (Exception ex)
            {
                _logger.LogError("HttpProxy read failed: " + ex.Message, LogMessageType.Detailed);
                return HttpProxyReturnValue.STREAM_READ_EXCEPTION;
            }
        }

        /// <summary>
        /// Reads the status line and headers a byte at a time, so nothing past this response is
        /// taken from the stream, then the body by Content-Length, or to the end of the stream.
        /// </summary>
        private void ReadResponse(Stream stream)
        {
            MemoryStream head = new MemoryStream();
            while (!EndsWithBlankLine(head))
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    throw new EndOfStreamException("The response ended before its headers did");
                }
                head.WriteByte((byte)b);
            }
            string headText = Encoding.UTF8.GetString(head.ToArray());
            string[] lines = headText.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            string[] status = lines[0].Split(new char[] { ' ' }, 3);
            int contentLength = -1;
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                string name = lines[i].Substring(0, colon).Trim();
                string value = lines[i].Substring(colon + 1).Trim();
                if (name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                {
                    contentLength = int.Parse(value);
                }
                else if (name.Equals("Location", StringComparison.OrdinalIgnoreCase))
                {
                    _location = value;
                }
            }

            if (contentLength < 0)
            {
                MemoryStream body = new MemoryStream();
                stream.CopyTo(body);
                _responseData = body.ToArray();
            }
            else
            {
                _responseData = new byte[contentLength];
                stream.ReadExactly(_responseData, 0, contentLength);
            }
            _response = new HttpResponse(status[1], status.Length > 2 ? status[2] : string.Empty);
            _rawResponse = headText + Encoding.UTF8.GetString(_responseData);
        }

        private static bool EndsWithBlankLine(MemoryStream head)
        {
            byte[] buffer = head.GetBuffer();
            long n = head.Length;
            return n >= 4 && buffer[n - 4] == '\r' && buffer[n - 3] == '\n' && buffer[n - 2] == '\r' && buffer[n - 1] == '\n';
        }
    }
}
