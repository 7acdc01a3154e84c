/*
 * Builds a multipart/form-data body in memory and posts it over HTTP. Each dictionary entry
 * becomes one part named by its key. A FileParameter becomes a file part with its file name and
 * raw bytes, and any other value is written as text. The whole body, ending with the closing
 * boundary, is buffered first, so its length can be sent as Content-Length before the response is
 * read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace GUI.Core.Views.ProverimCom
{
    /// <summary>
    /// Posts a multipart/form-data form: plain values as text fields, a FileParameter as a file.
    /// </summary>
    public static class FormUpload
    {
        public class FileParameter
        {
            public byte[] File { get; private set; }
            public string FileName { get; private set; }

            public FileParameter(byte[] file, string fileName)
            {
                File = file;
                FileName = fileName;
            }
        }

        /// <summary>
        /// The response is returned whatever its status, so the caller can read an error's text.
        /// </summary>
        public static HttpWebResponse MultipartFormDataPost(string url, string userAgent, Dictionary<string, object> parameters)
        {
            // A fresh GUID in hex makes the boundary very unlikely to appear inside any part's
            // content.
            var boundary = "----------" + Guid.NewGuid().ToString("N");
            var body = new MemoryStream();
            var encoding = Encoding.UTF8;
            foreach (var p in parameters)
            {
                var file = p.Value as FileParameter;
                // Text values go through string.Format, so a null value is written as an empty
                // field.
                var head = file != null
                    ? string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: application/octet-stream\r\n\r\n", boundary, p.Key, file.FileName)
                    : string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}", boundary, p.Key, p.Value);
                var bytes = encoding.GetBytes(head);
                body.Write(bytes, 0, bytes.Length);
                if (file != null) body.Write(file.File, 0, file.File.Length);
                // Each part ends with CRLF, so the next boundary starts on its own line. The two
                // bytes are CR and LF in UTF-8.
                body.Write(encoding.GetBytes("\r\n"), 0, 2);
            }
            // The two dashes after the final boundary mark the end of the last part.
            var tail = encoding.GetBytes("--" + boundary + "--\r\n");
            body.Write(tail, 0, tail.Length);

            var request = (HttpWebRequest) WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.UserAgent = userAgent;
            // The length comes from the fully buffered body, so the request is sent with a known
            // size.
            request.ContentLength = body.Length;
            using (var stream = request.GetRequestStream())
                body.WriteTo(stream);
            try
            {
                return (HttpWebResponse) request.GetResponse();
            }
            catch (WebException e)
            {
                // If there is no response, as when the connection fails, the exception propagates.
                // An HTTP error status such as 404 or 500 is returned like any other response, and
                // the caller must dispose it.
                if (e.Response == null) throw;
                return (HttpWebResponse) e.Response;
            }
        }
    }
}
