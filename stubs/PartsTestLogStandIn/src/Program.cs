/*
 * Stands in for the factory's parts test-log web site (not to be had here), which the unit-
 * calibration wizard drives in Chrome through EVDARIAWebPageLauncher. It serves, on 127.0.0.1 only,
 * the pages the launcher fills in: the employee page (EmployeeID, Submit), the job page (JobNumber,
 * Submit) and the part test page of a job (its Part Number, Employee ID, Name and Qty as dt/dd
 * pairs; UnitNumber, MeasuredVoltage, Current1-3, Comment; Calculate and #savePartTest). Unknown
 * employees and jobs get the field's validation message (span data-valmsg-for). Calculate checks
 * the unit's values and works out the average current and the current imbalance (largest deviation
 * from the average); errors come back in the validation summary, and an imbalance over 10% needs a
 * comment. Save checks the same and keeps the record: appended to the records file and listed at
 * /PartsTesting/HG/PartTest/Records. Employees and jobs are read from employees.tsv and jobs.tsv
 * beside the program.
 * Usage: mono PartsTestLogStandIn.exe [--port N (5080)] [--records FILE (<temp>/PartsTestLogStandIn/records.tsv)]
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace PartsTestLogStandIn
{
    static class Program
    {
        const string Root = "/PartsTesting/HG/";
        const double ImbalanceLimitPercent = 10;
        static readonly string[] RecordColumns =
            { "Saved", "EmployeeID", "Name", "JobNumber", "PartNumber", "UnitNumber", "MeasuredVoltage",
              "Current1", "Current2", "Current3", "AverageCurrent", "ImbalancePercent", "Comment" };

        static Dictionary<string, string> employees;
        static Dictionary<string, string[]> jobs;
        static string recordsFile;
        static readonly object recordsLock = new object();

        static void Main(string[] args)
        {
            int port = 5080;
            recordsFile = Path.Combine(Path.GetTempPath(), "PartsTestLogStandIn", "records.tsv");
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--records") recordsFile = args[i + 1];
            }
            string here = AppDomain.CurrentDomain.BaseDirectory;
            employees = ReadTable(Path.Combine(here, "employees.tsv")).ToDictionary(r => r[0], r => r[1], StringComparer.OrdinalIgnoreCase);
            jobs = ReadTable(Path.Combine(here, "jobs.tsv")).ToDictionary(r => r[0], r => r);
            Directory.CreateDirectory(Path.GetDirectoryName(recordsFile));
            if (!File.Exists(recordsFile))
                File.WriteAllText(recordsFile, string.Join("\t", RecordColumns) + "\n");

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"Parts test-log stand-in on http://127.0.0.1:{port}{Root}Employee/Index, records in {recordsFile}");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    Respond(context, 500, "Server error");
                }
            }
        }

        /// <summary>Rows of a tab-separated file after its header line.</summary>
        static IEnumerable<string[]> ReadTable(string path) =>
            File.ReadAllLines(path).Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Split('\t'));

        static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath;
            var form = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (request.HttpMethod == "POST")
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    foreach (string pair in reader.ReadToEnd().Split('&').Where(p => p.Length > 0))
                    {
                        int eq = pair.IndexOf('=');
                        form[WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
                    }
            string Field(string name) => form.TryGetValue(name, out string v) ? v.Trim() : "";

            if (path == Root + "Employee/Index" && request.HttpMethod == "GET")
                Respond(context, 200, EmployeePage("", ""));
            else if (path == Root + "Employee/Index")
            {
                string id = Field("EmployeeID");
                if (employees.ContainsKey(id))
                    Respond(context, 200, JobPage(id, "", ""));
                else
                    Respond(context, 200, EmployeePage(id, id.Length == 0 ? "The Employee ID field is required." : $"Employee ID {id} was not found."));
            }
            else if (path == Root + "Job/Index" && request.HttpMethod == "POST")
            {
                string id = Field("EmployeeID"), job = Field("JobNumber");
                if (!employees.ContainsKey(id))
                    Respond(context, 200, EmployeePage(id, $"Employee ID {id} was not found."));
                else if (jobs.ContainsKey(job))
                    Respond(context, 200, PartTestPage(id, job, form, new List<string>(), ""));
                else
                    Respond(context, 200, JobPage(id, job, job.Length == 0 ? "The Job Number field is required." : $"Job Number {job} was not found."));
            }
            else if (path == Root + "PartTest/Index" && request.HttpMethod == "POST")
                PartTest(context, Field("EmployeeID"), Field("JobNumber"), Field("command"), form);
            else if (path == Root + "PartTest/Records")
                Respond(context, 200, RecordsPage());
            else
                Respond(context, 404, Page("Not found", "<p>No page at " + WebUtility.HtmlEncode(path) + "</p>"));
        }

        /// <summary>Calculate or Save: checks the unit's values; Save then keeps the record.</summary>
        static void PartTest(HttpListenerContext context, string id, string job, string command, Dictionary<string, string> form)
        {
            if (!employees.ContainsKey(id) || !jobs.ContainsKey(job))
            {
                Respond(context, 200, EmployeePage(id, "Start again with your Employee ID."));
                return;
            }
            string Field(string name) => form.TryGetValue(name, out string v) ? v.Trim() : "";
            var errors = new List<string>();
            int qty = int.Parse(jobs[job][2]);
            if (!int.TryParse(Field("UnitNumber"), out int unit) || unit < 1 || unit > qty)
                errors.Add($"The Unit Number must be between 1 and {qty}.");
            if (!double.TryParse(Field("MeasuredVoltage"), NumberStyles.Float, CultureInfo.InvariantCulture, out double voltage) || voltage <= 0)
                errors.Add("The Measured Voltage must be a number above 0.");
            var currents = new double[3];
            for (int n = 1; n <= 3; n++)
                if (!double.TryParse(Field("Current" + n), NumberStyles.Float, CultureInfo.InvariantCulture, out currents[n - 1]) || currents[n - 1] < 0)
                    errors.Add($"The Current {n} must be a number of 0 or more.");
            double average = currents.Average();
            double imbalance = average > 0 ? currents.Max(c => Math.Abs(c - average)) / average * 100 : 0;
            if (errors.Count == 0 && imbalance > ImbalanceLimitPercent && Field("Comment").Length == 0)
                errors.Add($"The current imbalance of {imbalance:0.0}% is over {ImbalanceLimitPercent}%: a Comment is required.");
            string result = errors.Count == 0 ? $"Average current {average:0.0} A, imbalance {imbalance:0.0}%." : "";

            if (command != "Save" || errors.Count > 0)
            {
                Respond(context, 200, PartTestPage(id, job, form, errors, result));
                return;
            }
            string[] record = { DateTime.Now.ToString("s"), id, employees[id], job, jobs[job][1], unit.ToString(), Field("MeasuredVoltage"),
                Field("Current1"), Field("Current2"), Field("Current3"), average.ToString("0.0##", CultureInfo.InvariantCulture),
                imbalance.ToString("0.0#", CultureInfo.InvariantCulture), Field("Comment") };
            lock (recordsLock)
                File.AppendAllText(recordsFile, string.Join("\t", record.Select(v => v.Replace('\t', ' ').Replace('\n', ' ').Replace("\r", ""))) + "\n");
            Respond(context, 200, Page("Part test saved",
                $"<p id=\"saved\">Saved the part test of job {Html(job)}, unit {unit}. {Html(result)}</p>" +
                $"<p><a href=\"{Root}Employee/Index\">Next unit</a> | <a href=\"{Root}PartTest/Records\">Records</a></p>"));
        }

        static string EmployeePage(string id, string error) => Page("Employee",
            $"<form method=\"post\" action=\"{Root}Employee/Index\">" +
            $"<label for=\"EmployeeID\">Employee ID</label> <input type=\"text\" id=\"EmployeeID\" name=\"EmployeeID\" value=\"{Html(id)}\"> " +
            ValidationSpan("EmployeeID", error) +
            "<p><input type=\"submit\" value=\"Submit\"></p></form>");

        static string JobPage(string id, string job, string error) => Page("Job",
            $"<p>Employee {Html(id)}: {Html(employees[id])}</p>" +
            $"<form method=\"post\" action=\"{Root}Job/Index\"><input type=\"hidden\" name=\"EmployeeID\" value=\"{Html(id)}\">" +
            $"<label for=\"JobNumber\">Job Number</label> <input type=\"text\" id=\"JobNumber\" name=\"JobNumber\" value=\"{Html(job)}\"> " +
            ValidationSpan("JobNumber", error) +
            "<p><input type=\"submit\" value=\"Submit\"></p></form>");

        static string PartTestPage(string id, string job, Dictionary<string, string> form, List<string> errors, string result)
        {
            string Value(string name) => Html(form.TryGetValue(name, out string v) ? v : "");
            string Input(string name, string label) =>
                $"<p><label for=\"{name}\">{label}</label> <input type=\"text\" id=\"{name}\" name=\"{name}\" value=\"{Value(name)}\"></p>";
            var body = new StringBuilder();
            if (errors.Count > 0)
                body.Append("<div class=\"validation-summary-errors\"><ul>" + string.Concat(errors.Select(e => "<li>" + Html(e) + "</li>")) + "</ul></div>");
            body.Append("<dl>" +
                $"<dt>Job Number</dt><dd>{Html(job)}</dd><dt>Part Number</dt><dd>{Html(jobs[job][1])}</dd>" +
                $"<dt>Employee ID</dt><dd>{Html(id)}</dd><dt>Name</dt><dd>{Html(employees[id])}</dd><dt>Qty</dt><dd>{Html(jobs[job][2])}</dd></dl>");
            body.Append($"<form method=\"post\" action=\"{Root}PartTest/Index\">" +
                $"<input type=\"hidden\" name=\"EmployeeID\" value=\"{Html(id)}\"><input type=\"hidden\" name=\"JobNumber\" value=\"{Html(job)}\">" +
                Input("UnitNumber", "Unit Number") + Input("MeasuredVoltage", "Measured Voltage (V)") +
                Input("Current1", "Current 1 (A)") + Input("Current2", "Current 2 (A)") + Input("Current3", "Current 3 (A)") +
                $"<p><label for=\"Comment\">Comment</label> <textarea id=\"Comment\" name=\"Comment\">{Value("Comment")}</textarea></p>" +
                (result.Length > 0 ? $"<p id=\"result\">{Html(result)}</p>" : "") +
                "<p><input type=\"submit\" name=\"command\" value=\"Calculate\"> " +
                "<input type=\"submit\" id=\"savePartTest\" name=\"command\" value=\"Save\"></p></form>");
            return Page("Part test", body.ToString());
        }

        static string RecordsPage()
        {
            string[] lines;
            lock (recordsLock)
                lines = File.ReadAllLines(recordsFile);
            return Page("Part test records", "<table border=\"1\">" + string.Concat(lines.Select((l, i) =>
                "<tr>" + string.Concat(l.Split('\t').Select(c => (i == 0 ? "<th>" : "<td>") + Html(c) + (i == 0 ? "</th>" : "</td>"))) + "</tr>")) + "</table>");
        }

        static string ValidationSpan(string field, string error) =>
            $"<span class=\"{(error.Length > 0 ? "field-validation-error" : "field-validation-valid")}\" data-valmsg-for=\"{field}\">{Html(error)}</span>";

        static string Html(string text) => WebUtility.HtmlEncode(text);

        static string Page(string title, string body) =>
            $"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{title} - Parts Testing</title></head><body><h1>{title}</h1>{body}</body></html>";

        static void Respond(HttpListenerContext context, int status, string html)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(html);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
