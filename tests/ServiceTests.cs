/*
 * Drives the print service end to end: each ServiceRun starts label service replacements with
 * queued labels, then starts the service under mono-service with changed app settings and waits
 * for event log entries. The tests then check the entry messages, the labels left in each file and
 * the PDFs the CUPS-PDF queues received, and stop the service. Two tests need no service process:
 * one runs a TaskWorker subclass directly, one runs installutil on the built program. Parallel
 * runs are off, as the tests share the LABEL1 to LABEL5 queues and tell new PDFs apart from the
 * PDFs seen before each start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EtikettenPrintService.Tests
{
    /// <summary>
    /// The service as mono-service runs it, against label service replacements and the CUPS-PDF
    /// queues LABEL1 to LABEL5 (stubs/printers.sh).
    /// </summary>
    public class ServiceTests
    {
        /// <summary>
        /// Keeps only the message text of each entry, in log order, so the tests compare messages
        /// without their type.
        /// </summary>
        private static List<string> Messages(ServiceRun run)
        {
            return run.Entries().Select(e => e.Item2).ToList();
        }

        /// <summary>
        /// One printer name alone asks for the labels of number 0. Both cartons of DOC-1001 are
        /// printed and logged in carton order, and the label of number 7 is left untouched.
        /// </summary>
        [Fact]
        public void PrintsTheQueuedLabelsLogsEachAndStops()
        {
            using (ServiceRun run = new ServiceRun())
            {
                int iPort = ServiceRun.FreePort();
                run.StartLabelService("labels", iPort, ServiceRun.Label(0, "DOC-1001", "1", "2"),
                                      ServiceRun.Label(0, "DOC-1001", "2", "2"), ServiceRun.Label(7, "DOC-7"));
                string[] before = ServiceRun.Pdfs("LABEL1");

                run.Start(new Dictionary<string, string> { ["Service"] = ServiceRun.Url(iPort), ["PrinterName"] = "LABEL1" });
                // WaitFor gives up silently after 60 seconds, so a missing entry fails at the
                // assertions below rather than here.
                ServiceRun.WaitFor(() => run.Entries().Count >= 2, 60);

                Assert.Equal(new[] { "Printing OK on Printer:LABEL1 Document:DOC-1001 Carton:1/2",
                                     "Printing OK on Printer:LABEL1 Document:DOC-1001 Carton:2/2" }, Messages(run));
                // The replacement deletes each label it serves, so a file holding just the
                // number-7 line shows that number 0 was the only number asked for.
                Assert.Equal(new[] { ServiceRun.Label(7, "DOC-7") }, run.Labels("labels"));
                // Only PDFs absent from the snapshot taken before the start count; NewPdfs waits
                // up to 30 seconds for them and sorts them by job number.
                string[] pdfs = ServiceRun.NewPdfs("LABEL1", before, 2);
                Assert.Equal(2, pdfs.Length);
                Assert.All(pdfs, f => Assert.Contains("Kunde DOC-1001", ServiceRun.PdfText(f)));
                Assert.True(run.Stop());
            }
        }

        /// <summary>
        /// With a ';'-separated list, the entries are asked for numbers 1, 2 and 3 by position, and
        /// number 0 is not asked, so DOC-0 stays queued. The empty middle entry logs an empty
        /// printer name, yet its PDF lands on LABEL1, the entry before it.
        /// </summary>
        [Fact]
        public void PrinterListAsksEachPrinterForItsNumberAndAnEmptyEntryKeepsThePrinterBefore()
        {
            using (ServiceRun run = new ServiceRun())
            {
                int iPort = ServiceRun.FreePort();
                run.StartLabelService("labels", iPort, ServiceRun.Label(0, "DOC-0"), ServiceRun.Label(1, "DOC-1"),
                                      ServiceRun.Label(2, "DOC-2"), ServiceRun.Label(3, "DOC-3"));
                string[] before1 = ServiceRun.Pdfs("LABEL1");
                string[] before2 = ServiceRun.Pdfs("LABEL2");

                run.Start(new Dictionary<string, string> { ["Service"] = ServiceRun.Url(iPort), ["PrinterName"] = "LABEL1;;LABEL2" });
                ServiceRun.WaitFor(() => run.Entries().Count >= 3, 60);

                Assert.Equal(new[] { "Printing OK on Printer:LABEL1 Document:DOC-1 Carton:1/1",
                                     "Printing OK on Printer: Document:DOC-2 Carton:1/1",
                                     "Printing OK on Printer:LABEL2 Document:DOC-3 Carton:1/1" }, Messages(run));
                Assert.Equal(new[] { ServiceRun.Label(0, "DOC-0") }, run.Labels("labels"));
                // Job order on LABEL1 puts DOC-1 before DOC-2, the order in which their entries
                // were asked.
                Assert.Equal(new[] { "Kunde DOC-1", "Kunde DOC-2" },
                             ServiceRun.NewPdfs("LABEL1", before1, 2).Select(f => Regex.Match(ServiceRun.PdfText(f), "Kunde DOC-\\d").Value));
                Assert.Contains("Kunde DOC-3", ServiceRun.PdfText(ServiceRun.NewPdfs("LABEL2", before2, 1).Single()));
                Assert.True(run.Stop());
            }
        }

        /// <summary>
        /// Five slots, each with its own label service and queue. Slot 4 gets two labels, only the
        /// first with a barcode, so six entries are awaited.
        /// </summary>
        [Fact]
        public void EachSlotPrintsInItsLayout()
        {
            using (ServiceRun run = new ServiceRun())
            {
                Dictionary<string, string> settings = new Dictionary<string, string>();
                Dictionary<string, string[]> before = new Dictionary<string, string[]>();
                for (int i = 1; i <= 5; i++)
                {
                    // Slot 1 uses the bare keys and the others a numeric suffix: i = 1 gives
                    // Service and PrinterName, and i = 3 gives Service3 and PrinterName3.
                    string sSuffix = i == 1 ? "" : i.ToString();
                    int iPort = ServiceRun.FreePort();
                    run.StartLabelService("slot" + i, iPort, i == 4
                        ? new[] { ServiceRun.Label(0, "DOC-41", barcode: "HOTEL41"), ServiceRun.Label(0, "DOC-42") }
                        : new[] { ServiceRun.Label(0, "DOC-" + i) });
                    settings["Service" + sSuffix] = ServiceRun.Url(iPort);
                    settings["PrinterName" + sSuffix] = "LABEL" + i;
                    // Each queue is snapshotted before the service starts, so NewPdfs counts only
                    // what this run prints.
                    before["LABEL" + i] = ServiceRun.Pdfs("LABEL" + i);
                }

                run.Start(settings);
                ServiceRun.WaitFor(() => run.Entries().Count >= 6, 60);

                // Slots 1 and 5 are expected to share one layout, while slots 2, 3 and 4 each
                // carry their own text.
                foreach (string sQueue in new[] { "LABEL1", "LABEL5" })
                {
                    string sStandard = ServiceRun.PdfText(ServiceRun.NewPdfs(sQueue, before[sQueue], 1).Single());
                    Assert.Contains("FARBENHANDEL SRL", sStandard);
                    Assert.Contains("WWW.FARBENHANDEL.EXAMPLE", sStandard);
                    Assert.Contains("EMPFÄNGER/DESTINATARIO", sStandard);
                }
                string sProfiColor = ServiceRun.PdfText(ServiceRun.NewPdfs("LABEL2", before["LABEL2"], 1).Single());
                Assert.Contains("MALERBEDARF GMBH", sProfiColor);
                Assert.Contains("WWW.MALERBEDARF.EXAMPLE", sProfiColor);
                string sCoating = ServiceRun.PdfText(ServiceRun.NewPdfs("LABEL3", before["LABEL3"], 1).Single());
                Assert.Contains("BESCHICHTUNGEN", sCoating);
                Assert.Contains("WWW.FARBENHANDEL.EXAMPLE", sCoating);
                // The hotel labels: the first has a barcode, the second none.
                string[] hotel = ServiceRun.NewPdfs("LABEL4", before["LABEL4"], 2);
                string[] hotelText = hotel.Select(ServiceRun.PdfText).ToArray();
                Assert.Equal(new[] { "Kunde DOC-41", "Kunde DOC-42" }, hotelText.Select(t => Regex.Match(t, "Kunde DOC-\\d+").Value));
                Assert.All(hotelText, t => Assert.Contains("WWW.HOTELBEDARF.EXAMPLE", t));
                // pdfimages -list prints two header lines and then one line per image, so the line
                // count minus 2 is the image count: 1 for the barcode label DOC-41, 0 for DOC-42.
                Assert.Equal(new[] { 1, 0 }, hotel.Select(f => ServiceRun.Run("pdfimages", "-list \"" + f + "\"")
                    .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length - 2));
                Assert.True(run.Stop());
            }
        }

        /// <summary>
        /// Slot 1's empty Service and slot 2's removed Service key both fall back to the config
        /// file's endpoint on port 8733. Slot 2's "LABEL2;" is a two-entry list, so its first entry
        /// asks for number 1 and prints DOC-A1 on LABEL2. An empty or removed printer name skips
        /// slots 4 and 5.
        /// </summary>
        [Fact]
        public void EachSlotAsksItsOwnEndpointOrTheConfigFilesAndAnEmptyPrinterSkipsTheSlot()
        {
            using (ServiceRun run = new ServiceRun())
            {
                // The config file's client endpoint.
                run.StartLabelService("default", 8733, ServiceRun.Label(0, "DOC-A0"), ServiceRun.Label(1, "DOC-A1"));
                int iPortB = ServiceRun.FreePort();
                run.StartLabelService("b", iPortB, ServiceRun.Label(0, "DOC-B0"));
                int iPortC = ServiceRun.FreePort();
                run.StartLabelService("c", iPortC, ServiceRun.Label(0, "DOC-C0"));

                run.Start(new Dictionary<string, string>
                {
                    ["Service"] = "", ["PrinterName"] = "LABEL1",
                    ["Service2"] = null, ["PrinterName2"] = "LABEL2;",
                    ["Service3"] = ServiceRun.Url(iPortB), ["PrinterName3"] = "LABEL3",
                    ["Service4"] = ServiceRun.Url(iPortC), ["PrinterName4"] = "",
                    ["Service5"] = ServiceRun.Url(iPortC), ["PrinterName5"] = null
                });
                ServiceRun.WaitFor(() => run.Entries().Count >= 3, 60);

                Assert.Equal(new[] { "Printing OK on Printer:LABEL1 Document:DOC-A0 Carton:1/1",
                                     "Printing OK on Printer:LABEL2 Document:DOC-A1 Carton:1/1",
                                     "Printing OK on Printer:LABEL3 Document:DOC-B0 Carton:1/1" }, Messages(run));
                // Both default labels were served: number 0 to slot 1 and number 1 to slot 2.
                Assert.Empty(run.Labels("default"));
                // DOC-C0 is still queued, which shows that neither slot 4 nor slot 5 called their
                // endpoint, though both point at it.
                Assert.Equal(new[] { ServiceRun.Label(0, "DOC-C0") }, run.Labels("c"));
                Assert.True(run.Stop());
            }
        }

        /// <summary>
        /// Sets up three cases. Slot 1's unknown printer gives a print failure that is logged and
        /// does not stop the cycle. Slot 3's port has no listener, and this unreachable service
        /// ends the cycle without an entry. Slot 5, after it, must wait for the next cycle.
        /// </summary>
        [Fact]
        public void APrinterErrorIsLoggedAndAnUnreachableServiceEndsTheCycleUntilTheNext()
        {
            using (ServiceRun run = new ServiceRun())
            {
                int iPortA = ServiceRun.FreePort();
                run.StartLabelService("a", iPortA, ServiceRun.Label(0, "DOC-A1"), ServiceRun.Label(0, "DOC-A2"));
                int iPortB = ServiceRun.FreePort();
                run.StartLabelService("b", iPortB, ServiceRun.Label(0, "DOC-B"));
                int iPortDown = ServiceRun.FreePort();
                int iPortE = ServiceRun.FreePort();
                run.StartLabelService("e", iPortE, ServiceRun.Label(0, "DOC-E"));

                run.Start(new Dictionary<string, string>
                {
                    ["Service"] = ServiceRun.Url(iPortA), ["PrinterName"] = "NOPRINTER",
                    ["Service2"] = ServiceRun.Url(iPortB), ["PrinterName2"] = "LABEL2",
                    ["Service3"] = ServiceRun.Url(iPortDown), ["PrinterName3"] = "LABEL3",
                    ["Service5"] = ServiceRun.Url(iPortE), ["PrinterName5"] = "LABEL5"
                });
                ServiceRun.WaitFor(() => run.Entries().Count >= 3, 60);
                // Time for the unreachable service's error, after which the cycle must not go on.
                System.Threading.Thread.Sleep(5000);

                List<Tuple<string, string>> entries = run.Entries();
                // The test expects exactly three entries: the unreachable service adds none, and
                // slot 5 has printed nothing yet.
                Assert.Equal(3, entries.Count);
                // Each of the two DOC-A labels gives an Error entry that names the printer, with
                // the exception type on the next line.
                Assert.All(entries.Take(2), e => Assert.Equal("Error", e.Item1));
                Assert.All(entries.Take(2), e => Assert.StartsWith("Printing on Printer:NOPRINTER\nError:System.", e.Item2));
                Assert.Equal(Tuple.Create("Information", "Printing OK on Printer:LABEL2 Document:DOC-B Carton:1/1"), entries[2]);
                // DOC-E is still queued, which shows slot 5 was never asked in the first cycle.
                Assert.Equal(new[] { ServiceRun.Label(0, "DOC-E") }, run.Labels("e"));

                // The next cycle, 30 seconds after the first, reaches the service once it is up.
                run.StartLabelService("down", iPortDown, ServiceRun.Label(0, "DOC-D"));
                ServiceRun.WaitFor(() => run.Entries().Count >= 5, 60);
                // The second cycle reaches slot 3 and then slot 5. Slots 1 and 2 add no entries,
                // since their replacements deleted every label in the first cycle.
                Assert.Equal(new[] { "Printing OK on Printer:LABEL3 Document:DOC-D Carton:1/1",
                                     "Printing OK on Printer:LABEL5 Document:DOC-E Carton:1/1" }, Messages(run).Skip(3));
                Assert.True(run.Stop());
            }
        }

        /// <summary>
        /// A worker with a one-second cycle that notes the thread of each cycle.
        /// </summary>
        private class CycleWorker : TaskWorker
        {
            /// <summary>
            /// Concurrent, as the worker's cycle thread adds ids while the test thread reads the
            /// count.
            /// </summary>
            public readonly System.Collections.Concurrent.ConcurrentQueue<int> Threads = new System.Collections.Concurrent.ConcurrentQueue<int>();

            public CycleWorker() : base("test")
            {
                this.IntervallSeconds = 1;
            }

            protected override void TaskWorkerAction()
            {
                this.Threads.Enqueue(System.Threading.Thread.CurrentThread.ManagedThreadId);
            }
        }

        /// <summary>
        /// Stops the worker after its first cycle and starts it again at once. Every cycle after
        /// the restart must come from a single thread, so no thread of the first start may still be
        /// running cycles. Assert.Single also fails when the restart ran no cycle at all.
        /// </summary>
        [Fact]
        public void AStartRightAfterStopRunsTheCyclesOnOneThread()
        {
            CycleWorker oWorker = new CycleWorker();
            oWorker.Start();
            ServiceRun.WaitFor(() => oWorker.Threads.Count >= 1, 10);
            oWorker.Stop();
            // Cycles counted up to the first stop; only those after it are checked.
            int iBefore = oWorker.Threads.Count;
            oWorker.Start();
            System.Threading.Thread.Sleep(2500);
            oWorker.Stop();

            Assert.Single(oWorker.Threads.Skip(iBefore).Distinct());
        }

        [Fact]
        public void InstallutilFindsAndRunsTheInstaller()
        {
            // installutil takes a leading '/' for an option, so it is given the file's name alone.
            string sBin = AppDomain.CurrentDomain.BaseDirectory;
            // The installer's hooks are expected in installutil's output. The first call installs,
            // and the second call, with /u, uninstalls what the first installed.
            Assert.Contains("OnAfterInstall", ServiceRun.Run("mono", "/usr/lib/mono/4.5/installutil.exe EtikettenPrintService.exe", sBin));
            Assert.Contains("OnAfterUninstall", ServiceRun.Run("mono", "/usr/lib/mono/4.5/installutil.exe /u EtikettenPrintService.exe", sBin));
        }
    }
}
