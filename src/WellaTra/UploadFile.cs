/*
 * Sends one zip from CmbiConfig.LOG_PATH to a URL as a multipart/form-data POST with two parts: a
 * text field named project and the file under the name file. On HTTP 200 the server's response
 * body is returned unchanged. Other statuses return a small JSON string with success set to false
 * and the status description, which UploadTask parses the same way. Network and file exceptions
 * are not caught here; error statuses such as 404 or 500 make GetResponse throw WebException.
 */
using LitJson;
using System;
using System.IO;
using System.Net;
using System.Text;
using UnityEngine;

namespace WellaTra
{
    class UploadFile
    {
        public static string PostLogFile(string url, string zipFileName)
        {
            var ret = "{\"message\":\"失败\",\"success\":false}";
            string boundary;
            Guid guid = Guid.NewGuid();
            // A fresh GUID makes it very unlikely that the boundary text occurs inside the zip
            // bytes, which multipart framing requires.
            boundary = guid.ToString();


            string startbounary = "--";
            string endbounary = "\r\n";
            string charset = "UTF-8";
            var webrequest = (HttpWebRequest)WebRequest.Create(url);
            // The boundary in this header must equal the one written around each part below.
            webrequest.ContentType = "multipart/form-data;charset=utf-8;boundary=" + boundary;
            webrequest.Method = "POST";
            webrequest.KeepAlive = true;
            // HttpWebRequest applies this 10000 ms limit to GetRequestStream and GetResponse.
            webrequest.Timeout = 10000;

            //调用的接口
            var project_s = new StringBuilder();
            // Each part opens with -- and the boundary, then headers, a blank line and the
            // content.
            project_s.Append(startbounary).Append(boundary).Append(endbounary)
                .Append("Content-Disposition: form-data; name=\"project\"" + endbounary)
                .Append("Content-Type: text/plain; charset=" + charset + endbounary)
                .Append("Content-Transfer-Encoding: 8bit" + endbounary)
                .Append(endbounary)
                .Append("MBI001")
                .Append(endbounary);
            byte[] project_p1 = System.Text.Encoding.UTF8.GetBytes(project_s.ToString());

            //文件
            var file_s = new StringBuilder();
            file_s.Append(startbounary).Append(boundary).Append(endbounary)
                .Append("Content-Disposition: form-data; name=\"file\"; filename=\"" + zipFileName + "\"" + endbounary)
                .Append("Content-Type: application/zip; charset=" + charset + endbounary)
                .Append(endbounary);
            byte[] file_p1 = System.Text.Encoding.UTF8.GetBytes(file_s.ToString());

            // The leading CRLF ends the file content; --boundary-- closes the whole body.
            byte[] end_p = System.Text.Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");

            //向服务端提交数据  
            Stream stream = webrequest.GetRequestStream();
            stream.Write(project_p1, 0, project_p1.Length);
            stream.Write(file_p1, 0, file_p1.Length);

            // Same path CompressLog used when saving the zip.
            FileStream fs = new FileStream(CmbiConfig.LOG_PATH + zipFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            // The buffer is the size of the whole file, so usually one pass writes it all. If Read
            // returns fewer bytes, the loop keeps reading until it returns 0.
            byte[] bytes = new byte[fs.Length];
            int size = 0;
            while ((size = fs.Read(bytes, 0, bytes.Length)) != 0)
            {
                stream.Write(bytes, 0, size);
            }
            fs.Close();

            stream.Write(end_p, 0, end_p.Length);
            // Closing the request stream completes the body before the response is requested.
            stream.Close();

            //获取服务端响应
            HttpWebResponse httpWebResponse = (HttpWebResponse)webrequest.GetResponse();
            if (httpWebResponse.StatusCode == HttpStatusCode.OK)
            {
                using (var responseStream = httpWebResponse.GetResponseStream())
                {
                    var responseReader = new StreamReader(responseStream, Encoding.UTF8);
                    ret = responseReader.ReadToEnd();
                    responseReader.Close();
                    responseStream.Close();
                }
            }
            else
            {

                ret = "{\"message\":\"" + httpWebResponse.StatusDescription + "\",\"success\":false}";
            }

            httpWebResponse.Close();

            return ret;

        }
    }
}
