// Stand-in for the outside HTTP library that b4p.cs calls: only the members it uses, handing on to System.Net.
using System.IO;

namespace HTTP
{
    public class WebRequest
    {
        System.Net.WebRequest request;

        public WebRequest(string url)
        {
            request = System.Net.WebRequest.Create(url);
        }

        public System.Net.WebResponse GetResponse()
        {
            return request.GetResponse();
        }
    }

    public class WebResponse
    {
        public System.Net.WebResponse Value;

        public long ContentLength
        {
            get
            {
                return Value.ContentLength;
            }
        }

        public Stream GetStream()
        {
            return Value.GetResponseStream();
        }

        public void Close()
        {
            Value.Close();
        }
    }
}
