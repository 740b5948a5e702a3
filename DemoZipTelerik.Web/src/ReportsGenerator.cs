/*
 * Handles an HTTP request whose body is a JSON Report used as a title filter. It serializes the
 * matching reports from ReportMethod to JSON and streams them back as a zip archive holding one
 * entry.
 */
using Ionic.Zip;
using System;
using System.IO;
using System.Web;
using Newtonsoft.Json;

namespace DemoZipTelerik.Web
{
    public class ReportsGenerator : IHttpHandler
    {
        #region IHttpHandler Members

        public void ProcessRequest(HttpContext context)
        {
            string inputJsonData = new StreamReader(context.Request.InputStream).ReadToEnd();

            // An empty body deserializes to null, which the branch below replaces with an
            // unfiltered blank Report.
            Report parameter = JsonConvert.DeserializeObject<Report>(inputJsonData);

            string jsonDatos = string.Empty;

            if (parameter != null)
                jsonDatos = JsonConvert.SerializeObject(ReportMethod.GetReports(parameter));
            else
                jsonDatos = JsonConvert.SerializeObject(ReportMethod.GetReports(new Report()));

            string zipFileName = string.Format("archive-{0}.zip", DateTime.Now.ToString("yyyy-MMM-dd-HHmmss"));

            context.Response.ContentType = "application/zip";

            context.Response.AddHeader("content-disposition", "filename=" + zipFileName);

            using (var zipOutFile = new ZipFile())
            {
                // The archive's only entry is named "datos" and holds the JSON text.
                zipOutFile.AddEntry("datos", jsonDatos);
                zipOutFile.Save(context.Response.OutputStream);
            }
        }

        public bool IsReusable
        {
            get
            {
                // Returning false means ASP.NET does not reuse this instance across requests.
                return false;
            }
        }

        #endregion
    }
}
