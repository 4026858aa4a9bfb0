/*
 * Polls up to five label web services and prints every returned address label on local printers,
 * driven by the TaskWorker loop every 30 seconds. ReadConfig pairs the settings Service to
 * Service5 with PrinterName to PrinterName5, and TaskWorkerAction calls CallDruck for each pair
 * whose printer setting is not empty. CallDruck splits a printer setting at ';', asks its client
 * for a label list for each name, and prints each label as a job of its own. The label list and
 * the current index are fields shared between CallDruck and pd_PrintPageBase, which the attached
 * PrintPage handler calls to draw the label at that index. Which of four layouts is drawn depends
 * on which printer setting CallDruck was called with.
 */
using System;
using System.Configuration;

using EtikettenPrintService.AmonncolorService;
using System.ServiceModel;
using System.Drawing.Printing;
using Zen.Barcode;
using System.Drawing;
using System.Diagnostics;

namespace EtikettenPrintService
{
    /// <summary>
    /// Asynchroner Task zum Drucken
    /// </summary>
    public class TaskPrint : TaskWorker
    {
        #region Class-Level-Declarations

        /// <summary>
        /// Index, der festlegt, welcher Datensatz der Liste gerade gedruckt wird
        /// </summary>
        private int iIndexIntoPrintList;

        /// <summary>
        /// Alle Daten zu den Adressetiketten
        /// </summary>
        private Ladelisteadressetiketten[] oListeAdressetiketten;
        // Drucker
        private string sPrinter = "";
        /// <summary>
        /// Each printer setting may hold several printer names joined by ';', which CallDruck
        /// splits and serves one after another.
        /// </summary>
        private string sPrinter2 = "";
        private string sPrinter3 = "";
        private string sPrinter4 = "";
        private string sPrinter5 = "";

        // EventLog deklarieren
        static private EventLog oEventLog = new EventLog();

        //Service
        VelravoColorServiceClient oService = new VelravoColorServiceClient();
        /// <summary>
        /// The five clients share the default endpoint until ReadConfig sets Service to Service5.
        /// </summary>
        VelravoColorServiceClient oService2 = new VelravoColorServiceClient();
        VelravoColorServiceClient oService3 = new VelravoColorServiceClient();
        VelravoColorServiceClient oService4 = new VelravoColorServiceClient();
        VelravoColorServiceClient oService5 = new VelravoColorServiceClient();
        #endregion

        #region Constructor

        /// <summary>
        /// Standardkonstruktor
        /// Sekunden zwischen Aktionen werden gesetzt
        /// </summary>
        /// <param name="inServiceName"></param>
        public TaskPrint(string inServiceName) : base(inServiceName)
        {
            // TaskWorkerMethod sets the next start before calling TaskWorkerAction, so cycles
            // start 30 seconds apart; a cycle that takes longer is followed straight away by the
            // next.
            this.IntervallSeconds = 30;
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Methode zum Lesen von Konfigurationsdaten
        /// </summary>
        protected override void ReadConfig()
        {
            // Basisklasse
            base.ReadConfig();

            // Service
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["Service"])) 
            {
                // AppSettings gives null for a missing key, which IsNullOrEmpty treats like an
                // empty value; Start calls ReadConfig on every start, so the addresses are read
                // again on a restart.
                this.oService.Endpoint.Address = new EndpointAddress(ConfigurationManager.AppSettings["Service"]);
            }
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["Service2"]))
            {
                this.oService2.Endpoint.Address = new EndpointAddress(ConfigurationManager.AppSettings["Service2"]);
            }
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["Service3"]))
            {
                this.oService3.Endpoint.Address = new EndpointAddress(ConfigurationManager.AppSettings["Service3"]);
            }
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["Service4"]))
            {
                this.oService4.Endpoint.Address = new EndpointAddress(ConfigurationManager.AppSettings["Service4"]);
            }
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["Service5"]))
            {
                this.oService5.Endpoint.Address = new EndpointAddress(ConfigurationManager.AppSettings["Service5"]);
            }

            // Drucker
            this.sPrinter = ConfigurationManager.AppSettings["PrinterName"];
            // A missing key stores null here in place of the "" initial value; TaskWorkerAction
            // skips null and empty settings alike.
            this.sPrinter2 = ConfigurationManager.AppSettings["PrinterName2"];
            this.sPrinter3 = ConfigurationManager.AppSettings["PrinterName3"];
            this.sPrinter4 = ConfigurationManager.AppSettings["PrinterName4"];
            this.sPrinter5 = ConfigurationManager.AppSettings["PrinterName5"];
        }

        /// <summary>
        /// Hauptmethode des Tasks, alle Prüfungen und Aktionen hier ausführen
        /// </summary>
        protected override void TaskWorkerAction()
        {
            // The pairs run one after another on the worker thread; an exception that leaves
            // CallDruck, such as a failed service call, is swallowed by TaskWorkerMethod's catch,
            // and the later pairs wait for the next cycle.
            if (!String.IsNullOrEmpty(sPrinter))
            {
                this.CallDruck(oService, sPrinter);
            }

            if (!String.IsNullOrEmpty(sPrinter2))
            {
                this.CallDruck(oService2, sPrinter2);
            }

            if (!String.IsNullOrEmpty(sPrinter3))
            {
                this.CallDruck(oService3, sPrinter3);
            }

            if (!String.IsNullOrEmpty(sPrinter4))
            {
                this.CallDruck(oService4, sPrinter4);
            }

            if (!String.IsNullOrEmpty(sPrinter5))
            {
                this.CallDruck(oService5, sPrinter5);
            }
        }

        /// <summary>
        /// Methode zur der Druckschleife, Aufruf für jeden Drucker
        /// </summary>
        private void CallDruck(VelravoColorServiceClient inService, string inPrinter)
        {
            // i indexes the printer names split from inPrinter; iGroup is the printer number sent
            // to the service.
            int i = 0;
            string sPrinterTemp;
            // No trimming is done, so spaces around a name stay part of the printer name.
            string[] PrinterList = inPrinter.Split(';');
            if (PrinterList.Length > 0)
            {
                // Example: "LabelA" asks the service with number 0, while "LabelA;LabelB" asks
                // with 1 for LabelA and 2 for LabelB, since iGroup then starts at 1 and rises with
                // i.
                int iGroup = 0;
                if (PrinterList.Length > 1)
                {
                    iGroup = 1;
                }

                // PrintDocument reference
                PrintDocument oPrintDoc = new PrintDocument();
                // StandardPrintController prints without the progress dialog that the default
                // PrintDocument controller shows.
                StandardPrintController stdPrintController = new StandardPrintController();

                // Size in hundredths of an inch, 393 by 511 (about 10 by 13 cm); with Landscape
                // the page is laid out 511 wide and 393 high, the area the fixed coordinates in
                // pd_PrintPageBase draw into.
                oPrintDoc.DefaultPageSettings.PaperSize = new PaperSize("USER", 393, 511);
                oPrintDoc.DefaultPageSettings.Landscape = true;

                oPrintDoc.PrintController = stdPrintController;
                // One PrintDocument serves every printer name of this setting, and the label list
                // field is fetched again for each name.
                while (PrinterList.Length > i)
                {
                    sPrinterTemp = PrinterList[i];

                    // get list
                    inService.GetACAdressetikette(out oListeAdressetiketten, iGroup);
                    // bail if no data
                    if (oListeAdressetiketten != null && oListeAdressetiketten.Length > 0)
                    {
                        // Druckschleife
                        this.iIndexIntoPrintList = 0;
                        // Each Print() prints the label at this index as a job of its own, so each
                        // label is logged.
                        while (this.iIndexIntoPrintList < oListeAdressetiketten.Length)
                        {
                            // Attaching, printing and logging share one try, so a failing printer
                            // or layout still reaches the finally block that detaches the handler.
                            try
                            {
                                // The layout is chosen by comparing the whole setting text
                                // inPrinter, not the split name, with sPrinter2 to sPrinter4; if
                                // two settings hold the same text the first matching branch wins,
                                // and sPrinter and sPrinter5 get the default layout.
                                if (inPrinter == sPrinter2)
                                {
                                    oPrintDoc.PrintPage += new PrintPageEventHandler(this.pd_PrintPageVelravoProfiColor);
                                }
                                else if (inPrinter == sPrinter3)
                                {
                                    oPrintDoc.PrintPage += new PrintPageEventHandler(this.pd_PrintPageVelravoCoating);
                                }
                                else if (inPrinter == sPrinter4)
                                {
                                    oPrintDoc.PrintPage += new PrintPageEventHandler(this.pd_PrintPageVelravoHotel);
                                }
                                else
                                {
                                    oPrintDoc.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
                                }
                                // An empty name, for example from a trailing ';' in "LabelA;",
                                // keeps the printer name of the previous entry, or the default
                                // printer of the PrintDocument on the first.
                                if (!String.IsNullOrEmpty(sPrinterTemp))
                                {
                                    oPrintDoc.PrinterSettings.PrinterName = sPrinterTemp;
                                }

                                // Etikett für das Logging merken
                                Ladelisteadressetiketten oEtikette = oListeAdressetiketten[this.iIndexIntoPrintList];

                                // Print
                                oPrintDoc.Print();

                                // Logging
                                oEventLog.Source = "RALNONO_QuaroVo";
                                // Example: printer LabelA, document " 4711 " trimmed to 4711,
                                // carton "3" of "10" gives "Printing OK on Printer:LabelA
                                // Document:4711 Carton:3/10".
                                oEventLog.WriteEntry("Printing OK on Printer:" + sPrinterTemp + " Document:" +
                                                     oEtikette.Doknummer?.Trim() +
                                                     " Carton:" +
                                                     oEtikette.KartonNr + "/" +
                                                     oEtikette.AnzahlKartone, EventLogEntryType.Information);
                            }
                            catch (Exception ex)
                            {
                                // The entry holds the printer name, a line break and ex formatted
                                // through String.Format, which uses ex.ToString() with type,
                                // message and stack trace.
                                oEventLog.Source = "RALNONO_QuaroVo";
                                // A failure is logged and the loop goes on to the next label.
                                oEventLog.WriteEntry(String.Format("Printing on Printer:{0}{1}Error:{2}", sPrinterTemp, Environment.NewLine, ex), EventLogEntryType.Error);
                            }
                            finally
                            {
                                // Ereignishandler für den nächsten Druck entfernen
                                oPrintDoc.PrintPage -= new PrintPageEventHandler(this.pd_PrintPageVelravoProfiColor);
                                // Delegates compare by target and method, so these new delegates
                                // remove the one added above; removing a handler that is not
                                // attached changes nothing, so all four can be removed each time.
                                oPrintDoc.PrintPage -= new PrintPageEventHandler(this.pd_PrintPageVelravoCoating);
                                oPrintDoc.PrintPage -= new PrintPageEventHandler(this.pd_PrintPageVelravoHotel);
                                oPrintDoc.PrintPage -= new PrintPageEventHandler(this.pd_PrintPage);
                            }

                            // Next label, after a failed print too.
                            this.iIndexIntoPrintList += 1;
                        }
                    }

                    // i and iGroup rise together, keeping the printer number at i + 1 when the
                    // setting holds several names.
                    i += 1;
                    iGroup += 1;
                }
            }
        }

        /// <summary>
        /// Druckausgabe für A6-Papier
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        protected void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Default layout, used for sPrinter, sPrinter5 and any setting text not equal to
            // sPrinter2 to sPrinter4.
            this.pd_PrintPageBase(ev, "FARBENHANDEL SRL/GMBH", "WWW.FARBENHANDEL.EXAMPLE    INFO@FARBENHANDEL.EXAMPLE",
                                 "EMPFÄNGER/DESTINATARIO", false);
        }

        /// <summary>
        /// Druckausgabe für A6-Papier
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        protected void pd_PrintPageVelravoProfiColor(object sender, PrintPageEventArgs ev)
        {
            this.pd_PrintPageBase(ev, "MALERBEDARF GMBH", "WWW.MALERBEDARF.EXAMPLE    INFO@MALERBEDARF.EXAMPLE",
                                 "EMPFÄNGER", false);
        }

        /// <summary>
        /// Druckausgabe für A6-Papier
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        protected void pd_PrintPageVelravoCoating(object sender, PrintPageEventArgs ev)
        {
            // Same website line as pd_PrintPage, so only the company name and heading differ from
            // that layout.
            this.pd_PrintPageBase(ev, "BESCHICHTUNGEN GMBH", "WWW.FARBENHANDEL.EXAMPLE    INFO@FARBENHANDEL.EXAMPLE",
                                 "EMPFÄNGER", false);
        }

        /// <summary>
        /// Druckausgabe für A6-Papier
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        protected void pd_PrintPageVelravoHotel(object sender, PrintPageEventArgs ev)
        {
            this.pd_PrintPageBase(ev, "FARBENHANDEL SRL/GMBH", "WWW.HOTELBEDARF.EXAMPLE   VERTRIEB@HOTELBEDARF.EXAMPLE",
                                 "EMPFÄNGER/DESTINATARIO:", false);
        }

        /// <summary>
        /// Gemeinsame Ausgabe des Etiketts
        /// </summary>
        /// <param name="ev"></param>
        /// <param name="inFirma"></param>
        /// <param name="inInternet"></param>
        /// <param name="inEmpfaenger"></param>
        private void pd_PrintPageBase(PrintPageEventArgs ev, string inFirma, string inInternet, string inEmpfaenger, bool bKartoneOnlyDE)
        {
            Font oFont;
            Pen oStroke;

            // Nur für Hotel Etiketten (15px rechts verschieben)
            int iHotelOffset = 0;
            // The hotel layout is detected by the exact website text; changing that string in
            // pd_PrintPageVelravoHotel turns off the offset, barcode and date.
            if (inInternet == "WWW.HOTELBEDARF.EXAMPLE   VERTRIEB@HOTELBEDARF.EXAMPLE")
            {
                // Every X coordinate below adds this offset, so the whole hotel label moves 0.15
                // inch to the right.
                iHotelOffset = 15;
            }

            // Aktuelle Vorschubposition Y
            int iPosY = 2;

            // Ausdruck Firma
            oFont = new Font("Arial", 16, FontStyle.Bold);
            // Coordinates are in hundredths of an inch from the page origin; iPosY stays 2, so
            // every Y is fixed.
            ev.Graphics.DrawString(inFirma, oFont, Brushes.Black, iHotelOffset + 100, iPosY + 10);

            // Depot
            oFont = new Font("Arial", 10, FontStyle.Bold | FontStyle.Underline);
            // Reads the label at the current index, which CallDruck moves forward after each
            // print.
            ev.Graphics.DrawString(oListeAdressetiketten[this.iIndexIntoPrintList].Depot, oFont, Brushes.Black, iHotelOffset + 150, iPosY + 35);

            // Ausdruck Internet
            oFont = new Font("Arial", 10, FontStyle.Bold);

            if (inInternet == "WWW.HOTELBEDARF.EXAMPLE   VERTRIEB@HOTELBEDARF.EXAMPLE")
            {
                // The longer hotel website text starts further left, at 30 after the offset (45 in
                // all), instead of 80.
                ev.Graphics.DrawString(inInternet, oFont, Brushes.Black, iHotelOffset + 30, iPosY + 60);
            }
            else
            {
                ev.Graphics.DrawString(inInternet, oFont, Brushes.Black, iHotelOffset + 80, iPosY + 60);
            }

            // Ausdruck Weitere Überschrift
            oFont = new Font("Arial", 10, FontStyle.Bold);
            ev.Graphics.DrawString(inEmpfaenger, oFont, Brushes.Black, iHotelOffset + 15, iPosY + 90);

            // Ausdruck Adresse
            oFont = new Font("Arial", 16, FontStyle.Bold);
            ev.Graphics.DrawString(oListeAdressetiketten[this.iIndexIntoPrintList].Name1, oFont, Brushes.Black, iHotelOffset + 10, iPosY + 110);

            ev.Graphics.DrawString(oListeAdressetiketten[this.iIndexIntoPrintList].Name2, oFont, Brushes.Black, iHotelOffset + 10, iPosY + 140);

            ev.Graphics.DrawString(oListeAdressetiketten[this.iIndexIntoPrintList].Strasse, oFont, Brushes.Black, iHotelOffset + 10, iPosY + 170);

            ev.Graphics.DrawString(oListeAdressetiketten[this.iIndexIntoPrintList].Land_PLZ_Ort_Provinz, oFont, Brushes.Black, iHotelOffset + 10, iPosY + 200);

            // Restlicher Ausdruck hotel
            if (inInternet == "WWW.HOTELBEDARF.EXAMPLE   VERTRIEB@HOTELBEDARF.EXAMPLE")
            {
                // #############################
                // Barcode
                string sBarcode = oListeAdressetiketten[this.iIndexIntoPrintList].Barcode;
                // Without a barcode value, neither the bars nor the text under them are drawn;
                // date, number and box still print.
                if (!String.IsNullOrEmpty(sBarcode))
                {
                    // Code 39 without a check character; 40 is the maximum bar height passed to
                    // Zen.Barcode, and the image is disposed right after it is drawn.
                    Image oBarcodeImage = BarcodeDrawFactory.Code39WithoutChecksum.Draw(sBarcode, 40);
                    ev.Graphics.DrawImage(oBarcodeImage, iHotelOffset + 10, iPosY + 250);
                    oBarcodeImage.Dispose();

                    oFont = new Font("Arial", 10);
                    // Text line at Y 302, 50 below the top of the bars at 252.
                    ev.Graphics.DrawString(sBarcode, oFont, Brushes.Black, iHotelOffset + 10, iPosY + 300);
                }

                // #############################
                // Datum und Nummer
                oFont = new Font("Arial", 10);
                // Today's date in the short date format of the culture the service process runs
                // under.
                ev.Graphics.DrawString(DateTime.Today.ToShortDateString(), oFont, Brushes.Black, iHotelOffset + 260, iPosY + 310);

                oFont = new Font("Arial", 38, FontStyle.Bold);
                // Document number in 38 pt bold, trimmed; the ?. operator leaves it null when the
                // service sends none.
                ev.Graphics.DrawString(oListeAdressetiketten[this.iIndexIntoPrintList].Doknummer?.Trim(), oFont, Brushes.Black, iHotelOffset + 10, iPosY + 320);

                // #############################
                // Colli
                oFont = new Font("Arial", 17, FontStyle.Bold);
                ev.Graphics.DrawString(oListeAdressetiketten[this.iIndexIntoPrintList].Kartone, oFont, Brushes.Black, iHotelOffset + 260, iPosY + 340);

                // Rechteck
                oStroke = new Pen(Brushes.Black, 2);
                // Box of 200 by 32 at X 270 and Y 337 with the hotel offset, framing the collo
                // text drawn at 275, 342.
                ev.Graphics.DrawRectangle(oStroke, iHotelOffset + 255, iPosY + 335, 200, 32);
            }
                // Restlicher Ausdruck
            else
            {
                // #############################
                // Colli und FrNameOrt
                oFont = new Font("Arial", 20);
                string newCollo = oListeAdressetiketten[this.iIndexIntoPrintList].Kartone;
                // Example: with bKartoneOnlyDE true, "5 KARTONE/COLLI" prints as "5 KARTONE"; the
                // four layout handlers pass false, so the text prints as sent.
                if (bKartoneOnlyDE && !String.IsNullOrEmpty(newCollo))
                {
                    newCollo = newCollo.Replace("KARTONE/COLLI", "KARTONE");
                }
                ev.Graphics.DrawString(newCollo, oFont, Brushes.Black, iHotelOffset + 160, iPosY + 280);

                oFont = new Font("Arial", 14);
                // Carrier name and place below the box, in 14 pt at Y 332.
                ev.Graphics.DrawString(oListeAdressetiketten[this.iIndexIntoPrintList].FraechterNameOrt, oFont, Brushes.Black, iHotelOffset + 10, iPosY + 330);

                // Rechteck
                oStroke = new Pen(Brushes.Black, 2);
                // Box of 330 by 32 at X 150 and Y 282, starting 10 left of the collo text at 160
                // and sharing its top edge.
                ev.Graphics.DrawRectangle(oStroke, iHotelOffset + 150, iPosY + 280, 330, 32);
            }

            // One label a page and a print job; CallDruck moves the index on to the next label.
            ev.HasMorePages = false;
        }

        #endregion
    }
}
