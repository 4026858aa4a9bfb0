using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace EtikettenPrintService.Tests
{
    /// <summary>
    /// One start of the service as mono-service starts it, in a folder of its own with its own
    /// config file, event log and label service replacements.
    /// </summary>
    internal sealed class ServiceRun : IDisposable
    {
        private static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "etiketten-" + Guid.NewGuid().ToString("N"));
        private readonly List<Process> labelServices = new List<Process>();
        private Process service;

        public ServiceRun()
        {
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// A localhost port that nothing listens on.
        /// </summary>
        public static int FreePort()
        {
            TcpListener oListener = new TcpListener(IPAddress.Loopback, 0);
            oListener.Start();
            int iPort = ((IPEndPoint)oListener.LocalEndpoint).Port;
            oListener.Stop();
            return iPort;
        }

        public static string Url(int port)
        {
            return "http://localhost:" + port + "/VelravoColorService";
        }

        /// <summary>
        /// One line of a label file; Name1 is "Kunde " and the document number.
        /// </summary>
        public static string Label(int number, string doc, string carton = "1", string cartons = "1", string barcode = "")
        {
            return string.Join(";", number, "DEPOT BOZEN", "Kunde " + doc, "z.Hd. Einkauf", "Hauptstrasse 1",
                               "I-39100 Bozen BZ", cartons + " KARTONE/COLLI", "Spedition Fink", barcode, doc, carton, cartons);
        }

        /// <summary>
        /// Starts the label service replacement on the port with these labels in the file named.
        /// </summary>
        public void StartLabelService(string name, int port, params string[] labels)
        {
            File.WriteAllLines(LabelFile(name), labels);
            Process oProcess = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"",
                Path.Combine(BinDir, "LabelService.exe"), Url(port), LabelFile(name)))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            this.labelServices.Add(oProcess);
            // It writes its first line once it listens.
            Assert(oProcess.StandardOutput.ReadLine()?.StartsWith("Label service on") == true, "label service did not start");
            oProcess.StandardOutput.ReadToEndAsync();
        }

        /// <summary>
        /// The labels still queued in the file named.
        /// </summary>
        public string[] Labels(string name)
        {
            return File.ReadAllLines(LabelFile(name));
        }

        /// <summary>
        /// Starts the service with the shipped config file, its app settings changed as given (null
        /// removes a key).
        /// </summary>
        public void Start(IDictionary<string, string> settings)
        {
            string sBin = Path.Combine(dir, "bin");
            Directory.CreateDirectory(sBin);
            foreach (string sFile in new[] { "EtikettenPrintService.exe", "EtikettenPrintService.exe.config", "Zen.Barcode.dll", "zxing.dll" })
            {
                File.Copy(Path.Combine(BinDir, sFile), Path.Combine(sBin, sFile));
            }
            string sConfig = Path.Combine(sBin, "EtikettenPrintService.exe.config");
            XDocument oConfig = XDocument.Load(sConfig);
            XElement oAppSettings = oConfig.Root.Element("appSettings");
            foreach (KeyValuePair<string, string> oSetting in settings)
            {
                XElement oAdd = oAppSettings.Elements("add").Single(e => (string)e.Attribute("key") == oSetting.Key);
                if (oSetting.Value == null)
                {
                    oAdd.Remove();
                }
                else
                {
                    oAdd.SetAttributeValue("value", oSetting.Value);
                }
            }
            oConfig.Save(sConfig);

            ProcessStartInfo oStart = new ProcessStartInfo("mono-service",
                string.Format("--no-daemon -d:{0} -l:{1} EtikettenPrintService.exe", sBin, Path.Combine(dir, "lock")))
            {
                UseShellExecute = false
            };
            oStart.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(dir, "eventlog");
            this.service = Process.Start(oStart);
        }

        /// <summary>
        /// The event log's entries in order, each as its type and message.
        /// </summary>
        public List<Tuple<string, string>> Entries()
        {
            string sLog = Path.Combine(dir, "eventlog", "Application");
            if (!Directory.Exists(sLog))
            {
                return new List<Tuple<string, string>>();
            }
            return Directory.GetFiles(sLog, "*.log")
                .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f)))
                .Select(f => File.ReadAllLines(f))
                .Where(l => l.Length > 6)
                .Select(l => Tuple.Create(l[1].Substring("EntryType: ".Length) == "1" ? "Error" : "Information",
                                          string.Join("\n", l.Skip(6)).Trim()))
                .ToList();
        }

        /// <summary>
        /// Sends the stop signal, as the service manager's stand-in is stopped; true when the
        /// service then ends.
        /// </summary>
        public bool Stop()
        {
            Process.Start("kill", "-TERM " + this.service.Id).WaitForExit();
            return this.service.WaitForExit(20000);
        }

        public static void WaitFor(Func<bool> condition, int seconds)
        {
            DateTime dtEnd = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < dtEnd)
            {
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// The PDFs that cups-pdf has written for the queue.
        /// </summary>
        public static string[] Pdfs(string queue)
        {
            return Directory.GetFiles("/var/spool/cups-pdf/" + queue, "*.pdf");
        }

        /// <summary>
        /// Waits for the queue's PDFs other than those given, as many as named.
        /// </summary>
        public static string[] NewPdfs(string queue, string[] before, int count)
        {
            WaitFor(() => Pdfs(queue).Except(before).Count() >= count, 30);
            // cups-pdf may still be writing the last one.
            Thread.Sleep(500);
            return Pdfs(queue).Except(before).OrderBy(f => int.Parse(Regex.Match(f, "job_(\\d+)").Groups[1].Value)).ToArray();
        }

        /// <summary>
        /// The text of a PDF, white space folded to single spaces.
        /// </summary>
        public static string PdfText(string pdf)
        {
            return Regex.Replace(Run("pdftotext", "\"" + pdf + "\" -"), "\\s+", " ");
        }

        /// <summary>
        /// The output of a program, such as a poppler tool (pdftotext, pdfimages) on a PDF.
        /// </summary>
        public static string Run(string tool, string arguments, string workingDirectory = "")
        {
            Process oProcess = Process.Start(new ProcessStartInfo(tool, arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = workingDirectory,
                RedirectStandardOutput = true
            });
            string sOut = oProcess.StandardOutput.ReadToEnd();
            oProcess.WaitForExit();
            return sOut;
        }

        private string LabelFile(string name)
        {
            return Path.Combine(dir, name + ".txt");
        }

        private static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                throw new InvalidOperationException(message);
            }
        }

        public void Dispose()
        {
            foreach (Process oProcess in this.labelServices.Concat(new[] { this.service }).Where(p => p != null && !p.HasExited))
            {
                oProcess.Kill();
                oProcess.WaitForExit();
            }
            Directory.Delete(dir, true);
        }
    }
}
