/*
 * Builds 101 sample reports in memory and returns only those whose title contains the given
 * report's title, unless that title is blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace DemoZipTelerik.Web
{
    public class ReportMethod
    {
        public static IEnumerable<Report> GetReports(Report param)
        {
            var reports = new List<Report>();
            for (int i = 0; i <= 100; i++)
            {
                var report = new Report();
                report.Description = "Description #" + i;
                report.Title = "Title #" + i;
                // For example, i = 3 gives a Total of 600.
                report.Total = i * 200;
                reports.Add(report);
            }
                
            // param itself must not be null, since Title is read directly.
            if(!string.IsNullOrWhiteSpace(param.Title))
            {
                // The match is case-sensitive and by substring, so "Title #1" returns #1, #10–#19
                // and #100.
                return reports.Where(q => q.Title.Contains(param.Title));
            }

            return reports;
        }
    }
}
