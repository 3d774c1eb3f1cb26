using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using MAPM;
using PassiveControllerInterface;
using PassiveControllerInterface.Calibrations.Unit.Elements;
using PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Services;
using PassiveControllerLogic.Epicor;
using Xunit;

namespace PassiveControllerLogic.Test
{
    /// <summary>
    /// The unit calibration's outside services, through the program's own code, against the
    /// stand-ins where app.json points: MAPM is started by the code itself (installed by setup.sh),
    /// the test-log site, BOM database and SMTP sink by stubs/start-services.sh (.ci/run).
    /// </summary>
    public class OutsideServicesTests
    {
        [Fact]
        public void MapmReadingsComeThroughThePipeAndUpdate() => UiThread.Run(async () =>
        {
                // The launcher looks for MAPM's path in the working folder (setup.sh links it into the
                // test folder); the calibration log code moves the working folder, so set it back.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                var snapshots = new List<MapmSnapshot>();
                Func<MapmSnapshot[]> measured = () => { lock (snapshots) return snapshots.Where(s => s.PicoConnected).ToArray(); };
                // A control with no handle: the host raises its events on the pipe's thread.
                using (var control = new Control())
                using (var host = new MapmHost(control, "MAPM"))
                {
                    host.SnapshotUpdated += s => { lock (snapshots) snapshots.Add(s); };
                    try
                    {
                        await host.StartAsync();
                        // The first snapshot is asked for; the next come as the stand-in measures anew.
                        for (int i = 0; i < 300 && measured().Select(s => s.TimestampUtc).Distinct().Count() < 2; i++)
                            await Task.Delay(100);
                    }
                    finally
                    {
                        host.Stop();
                        MapmLauncher.KillLauncher();
                    }
                }
                MapmSnapshot first = measured().First(), last = measured().Last();
                Assert.True(last.TimestampUtc > first.TimestampUtc);
                // The scope stand-in's 480 V lines on the MAPM stand-in's 4 ohm wye load.
                Assert.InRange(last.VoltageBC, 479, 481);
                Assert.InRange(last.CurrentA, 480 / Math.Sqrt(3) / 4 - 0.5, 480 / Math.Sqrt(3) / 4 + 0.5);
                Assert.Empty(System.Diagnostics.Process.GetProcessesByName("MAPM"));
        });

        [Fact]
        public void UnitIsRegisteredOnTheTestLogAndAWrongJobIsRefused()
        {
            string comment = "calibration log " + Guid.NewGuid();
            var page = new EVDARIAWebPageLauncher();
            try
            {
                page.LoginToWebpage("1001");
                page.EnterJobNumber("12345");
                page.EnterUnitNumber("2");
                Dictionary<string, string> job = page.GetJobInfo();
                Assert.Equal("HGP0100AW3C1000", job["Part Number"]);
                Assert.Equal("4", job["Qty"]);
                page.EnterMeasuredVoltage("480.1");
                page.EnterCurrent1("69.3");
                page.EnterCurrent2("69.2");
                page.EnterCurrent3("69.4");
                Assert.True(page.CalculateUnit(out string message), message);
                page.LeaveComment(comment);
                page.SaveWebpageReport();
                // The save is not waited for: the browser stays open until the record is there.
                for (int i = 0; i < 100 && !Records().Contains(comment); i++)
                    System.Threading.Thread.Sleep(100);
            }
            finally
            {
                page.CloseDriver();
            }
            string record = Records().Split(new[] { "<tr>" }, StringSplitOptions.None).Single(r => r.Contains(comment));
            Assert.Contains("<td>12345</td><td>HGP0100AW3C1000</td><td>2</td><td>480.1</td><td>69.3</td>", record);

            Assert.False(EVDARIAWebPageLauncher.CheckIfJobNumberExist("1001", "99999", out PQconnectFactoryService service));
            Assert.Equal("WebDriverError", service.messageId);
            Assert.Equal("Invalid Job Number - Job Number 99999 was not found.", service.logInformation.Single());
        }

        /// <summary>The records page of the test-log site.</summary>
        private static string Records() =>
            new WebClient().DownloadString(new Uri(new Uri(ConfigService.LoadConfig().PartsTestingUrl), "../PartTest/Records"));

        [Fact]
        public void PartSearchFindsTheBomAndDrawingAndNoUnknownPart() => UiThread.Run(async () =>
        {
                // As the program does at its start: the settings point the BOM reader at the stand-in.
                ConfigService.LoadConfig();
                BomDatabaseReader.BomReadResult found = await BomDatabaseReader.TryReadBomWithFiltersAsync(" hgp0100aw3c1000");
                Assert.True(found.Success);
                Assert.Equal("PartNumberIfDualContactorFound", found.ErrorCodeMessageId);
                Assert.Equal(new[] { "40150-01", "40185-01" }, found.ContactorOptions.Rows.Cast<DataRow>().Select(r => (string)r["MaterialPart"]));

                // A node's part number that is no drawing number is looked up in the BOM for its assembly drawing.
                var (status, files) = await DrawingSearch.SearchForDrawingAsync("HGP0100AW3C1000", false);
                Assert.Equal(DrawingSearch.SearchStatus.Successfull, status);
                Assert.True(DrawingSearch.IsAnOldVersion(@"Drawings\old\23456-01.pdf"));
                Assert.False(DrawingSearch.IsAnOldVersion(@"Drawings\Filter Holder\23456-01.pdf"));
                using (var search = new FilterPartSearch())
                {
                    await search.LoadSharedPdf(Assert.Single(files));
                    Assert.EndsWith("23456-01.pdf", search.pdfDocument.FileName);
                    // A part with no drawing next: the earlier drawing is no longer shown.
                    using (new KitAndReplacementTests.Dialogs())
                        search.UnloadPdf();
                    Assert.Null(search.pdfDocument);
                }

                BomDatabaseReader.BomReadResult unknown = await BomDatabaseReader.TryReadBomWithFiltersAsync("HGP9999XX");
                Assert.False(unknown.Success);
                Assert.Equal("PartNumberDoesntExistInBOM", unknown.ErrorCodeMessageId);
        });

        [Fact]
        public void CrashReportReachesTheMailServerWithNoAttachment()
        {
            string sink = Path.Combine(Path.GetTempPath(), "SmtpSink");
            var before = new HashSet<string>(Directory.GetFiles(sink));

            CrashInfo crash;
            try
            {
                throw new InvalidOperationException("Scope lost");
            }
            catch (Exception ex)
            {
                crash = EmailNotificationService.CreateCrashInfoFromException(ex, "PQvision - Passive");
            }
            var result = EmailNotificationService.SendCrashNotificationEmail(crash, "crash-reports@company.example");

            Assert.True(result.Success, result.ErrorMessage);
            string mail = File.ReadAllText(Assert.Single(Directory.GetFiles(sink).Where(f => !before.Contains(f))));
            Assert.Contains("X-Envelope-To: crash-reports@company.example", mail);
            Assert.Contains("Scope lost", mail);
            Assert.DoesNotContain("Content-Disposition: attachment", mail, StringComparison.OrdinalIgnoreCase);
        }
    }
}
