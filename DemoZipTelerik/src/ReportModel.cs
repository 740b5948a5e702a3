/*
 * Fetches report details from a web handler and hands them to listeners of
 * GetListReportDetailsCompleted. The Report argument goes out as a JSON POST body, and the reply
 * is read as a zip archive whose first entry holds a JSON array of Report. Both network steps use
 * the asynchronous Begin/End pattern, so the work runs in callbacks off the UI thread. Each
 * outcome is posted back through the Dispatcher captured at the start of the call, and
 * CompleteList raises the event there.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using DemoZipTelerik.Model;
using System.IO;
using Telerik.Windows.Zip;
using Newtonsoft.Json;
using System.Windows.Threading;

namespace DemoZipTelerik
{
    public class ReportModel
    {
        /// <summary>
        /// Raised on the UI dispatcher with the parsed list, or with null when the connection or
        /// response fails.
        /// </summary>
        public event EventHandler<CompletedEventArgs<IEnumerable<Report>>> GetListReportDetailsCompleted;
        public void GetListReportDetails(Report param)
        {
            List<Report> list = null;
            // Captured on the calling thread so the network callbacks, which run on other threads,
            // can post their result back to the UI; this needs the application's root visual to
            // exist.
            Dispatcher dis = System.Windows.Application.Current.RootVisual.Dispatcher;
            if (list == null)
            {
                string paramJSON = JsonConvert.SerializeObject(param);
                Uri uri = new Uri("http://localhost/DemoZipTelerik/ReportsGenerator.ashx", UriKind.Absolute);
                HttpWebRequest request = HttpWebRequest.CreateHttp(uri);
                request.Method = "POST";
                request.ContentType = "text/plain";
                request.BeginGetRequestStream(r =>
                    {
                        Stream stream;
                        try
                        {
                            stream = request.EndGetRequestStream(r);
                        }
                        catch (WebException)
                        {
                            // No connection: the search ends with no list.
                            dis.BeginInvoke(new AddtoList(CompleteList), new object[] { null });
                            return;
                        }
                        // The body is written as UTF-8 and the stream is closed before the
                        // response is requested, which ends the request body.
                        byte[] bytes = Encoding.UTF8.GetBytes(paramJSON);
                        stream.Write(bytes, 0, bytes.Length);
                        stream.Close();
                        request.BeginGetResponse(result =>
                            {
                                HttpWebResponse response = null;
                                try
                                {
                                    response = request.EndGetResponse(result) as HttpWebResponse;
                                    Stream st = response.GetResponseStream();
                                    // The whole reply is buffered in memory before it is checked
                                    // and opened as a zip.
                                    MemoryStream memory = new MemoryStream();
                                    st.CopyTo(memory);
                                    if (ZipPackage.IsZipFile(memory))
                                    {
                                        using (ZipPackage zipP = ZipPackage.Open(memory, FileAccess.Read))
                                        {
                                            // Only the first entry is read; any further entries in
                                            // the archive are ignored.
                                            ZipPackageEntry firstEntry = zipP.ZipPackageEntries[0];
                                            using (Stream str = firstEntry.OpenInputStream())
                                            {
                                                using (StreamReader reader = new StreamReader(str))
                                                {
                                                    string firstZipContent = reader.ReadToEnd();
                                                    list = JsonConvert.DeserializeObject<List<Report>>(firstZipContent);
                                                    dis.BeginInvoke(new AddtoList(CompleteList), new object[] { list });
                                                    reader.Close();
                                                    str.Close();
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    // An error status or a failed call ends the search with no
                                    // list, on the UI thread as well.
                                    dis.BeginInvoke(new AddtoList(CompleteList), new object[] { null });
                                }
                                finally
                                {
                                    // Releases the connection whether parsing succeeded or failed.
                                    if (response != null) response.Close();
                                }
                            }, null);
                    }, null);
            }
        }
        /// <summary>
        /// Runs on the dispatcher thread through AddtoList. Copying the event to a local before the
        /// null check avoids a race with a handler being removed in between.
        /// </summary>
        public void CompleteList(IEnumerable<Report> list)
        {
            EventHandler<CompletedEventArgs<IEnumerable<Report>>> handler = GetListReportDetailsCompleted;
            if (handler != null) handler(this, new CompletedEventArgs<IEnumerable<Report>>(list));
        }
        /// <summary>
        /// Delegate type that lets Dispatcher.BeginInvoke call CompleteList with a single list
        /// argument.
        /// </summary>
        private delegate void AddtoList(IEnumerable<Report> list);
    }
}
