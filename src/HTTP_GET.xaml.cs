/*
 * Fetches status.xml from a network address over HTTP GET and returns the reply body as a string.
 * GetURLData passes xRly1 and xRly2 as the r1 and r2 query values. MyWebRequest wraps one
 * WebRequest: its constructors chain from URL, to method, to an optional form-encoded body.
 * GetResponse then reads the reply. Failures show up as a message box, an empty string or a null
 * return, depending on the stage that failed.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace PodControl
{
    //*************************************************************************************************************
    public class WebGet
    {
        //*****************************************************************************************
        public string GetURLData(string xURL, char xRly1, char xRly2)
        {

            // A null address returns null without creating any request.
            if (xURL != null)
            {

                MyWebRequest myRequest = null;

                try
                {
                    myRequest = new MyWebRequest("http://" + xURL + "/status.xml?r1=" + xRly1 + "&r2=" + xRly2, "GET");
                }
                catch (Exception e4)
                {
                    // Reached for exceptions raised outside WebRequest.Create, which the inner
                    // constructor handles itself. This path returns an empty string, unlike the
                    // null returned for a null address or a failed response.
                    MessageBox.Show("Get URL Error: \n" + e4.Message, "Error");
                    return "";
                }

                // If WebRequest.Create failed, the inner constructor has already shown a message
                // and left request null, so this call returns null.
                return myRequest.GetResponse();
            }
            return null;
        }

        //*************************************************************************************************************
        public class MyWebRequest
        {
            /// <summary>
            /// Null when WebRequest.Create failed. The other constructors then skip their setup,
            /// and GetResponse turns the resulting exception into a null return.
            /// </summary>
            private WebRequest request;

            /// <summary>
            /// Holds the request body stream while writing, and later the response stream; each is
            /// closed after use.
            /// </summary>
            private Stream dataStream;

            /// <summary>
            /// Set from the HTTP status description inside GetResponse; it stays null until a
            /// response has been cast successfully.
            /// </summary>
            private string status;

            public char rly1;
            public char rly2;

            public string Status
            {
                get
                {
                    return status;
                }
                set
                {
                    status = value;
                }
            }

            /// <summary>
            /// Reports a creation failure with a message box instead of throwing, so chained
            /// constructors still run with request left null.
            /// </summary>
            public MyWebRequest(string url)
            {
                try
                {
                    request = WebRequest.Create(url);
                }
                catch (Exception e3)
                {
                    MessageBox.Show("Web Request create Error: \n" + e3.Message, "Error");
                    request = null;
                }
            }

            public MyWebRequest(string url, string method)
            : this(url)
            {
               

                if (request != null)
                {
                    // The comparison is case-sensitive, so "get" or any other string is ignored.
                    // The method stays as WebRequest.Create set it.
                    if (method.Equals("GET") || method.Equals("POST"))
                    {
                        request.Method = method;
                    }
               }
            }

            public MyWebRequest(string url, string method, string data)
            : this(url, method)
            {

                // Starts as a four-element zero array. If encoding fails, this array is what the
                // finally block sends.
                byte[] bytes = new byte[4];
                
                if (request != null)
                {
                    try
                    {
                        bytes = Encoding.UTF8.GetBytes(data);
                    }
                    catch (Exception e2)
                    {
                        MessageBox.Show("Get Btyes Error: \n" + e2.Message, "Error");
                    }
                    finally
                    {
                        // Runs whether or not encoding succeeded. ContentLength must be set before
                        // GetRequestStream is called. Exceptions from these calls are not caught
                        // here and propagate out of the constructor.
                        request.ContentType = "application/x-www-form-urlencoded";
                        request.ContentLength = bytes.Length;
                        dataStream = request.GetRequestStream();
                        dataStream.Write(bytes, 0, bytes.Length);
                        dataStream.Close();
                    }
                }
            }

            /// <summary>
            /// Each stage is tried separately, so a failure closes only what is already open before
            /// returning null. A reply with an empty body returns an empty string.
            /// </summary>
            public string GetResponse()
            {

                WebResponse response = null;
                string responseFromServer = "";
                StreamReader rd = null;
                try
                {
                    // Fails, and returns null, when request is null or when the server answers
                    // with an HTTP error status, because GetResponse raises WebException for
                    // those.
                    response = request.GetResponse();
                 }
                catch (Exception)
                {
                    return null;
                }
                try
                {
                    // The cast throws for non-HTTP responses, such as a file: URL, and that is
                    // handled like any other failure.
                    Status = ((HttpWebResponse)response).StatusDescription;
                }
                catch (Exception)
                {
                    response.Close();
                    return null;
                }
                try
                {
                    dataStream = response.GetResponseStream();
                }
                catch (Exception)
                {
                    response.Close();
                    return null;
                }
                try
                {
                    rd = new StreamReader(dataStream);
                }
                catch (Exception)
                {
                    dataStream.Close();
                    response.Close();
                    return null;
                }
                try
                {
                    responseFromServer = rd.ReadToEnd();
                }
                catch (Exception)
                {
                    rd.Close();
                    dataStream.Close();
                    response.Close();
                    return null;
                }

                // Closes in reverse order of opening: reader, then stream, then response.
                rd.Close();
                dataStream.Close();
                response.Close();

                return responseFromServer;
            }
        }

        //*************************************************************************************************************
    }
}
