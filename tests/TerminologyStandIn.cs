using System;
using System.Net;

namespace DiversityWorkbench.Tests
{
    /// <summary>
    /// Sends the fixed addresses of the terminology server (https://terminologies.gfbio.org/ and
    /// http://purl.obolibrary.org/) to the stand-in that stubs/start.sh starts
    /// (stubs/terminology_server.py, port TERMINOLOGY_PORT, else 8071). Call Register() first.
    /// </summary>
    public class TerminologyStandIn : IWebRequestCreate
    {
        static readonly string Address = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("TERMINOLOGY_PORT") ?? "8071");

        public static void Register()
        {
            WebRequest.RegisterPrefix("https://terminologies.gfbio.org/", new TerminologyStandIn());
            WebRequest.RegisterPrefix("http://purl.obolibrary.org/", new TerminologyStandIn());
        }

        public WebRequest Create(Uri Uri)
        {
            return WebRequest.CreateHttp(Address + Uri.PathAndQuery);
        }
    }
}
