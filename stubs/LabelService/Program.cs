// Stand-in for the company's label web service, which can't be had here. It serves the address
// labels of a text file, one label a line, ';'-separated:
// Druckernummer;Depot;Name1;Name2;Strasse;Land_PLZ_Ort_Provinz;Kartone;FraechterNameOrt;Barcode;Doknummer;KartonNr;AnzahlKartone
// Each call answers the labels of its number and removes them from the file.
// Start: mono LabelService.exe URL FILE
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using EtikettenPrintService.AmonncolorService;

namespace LabelService
{
    [ServiceContract]
    public interface IVelravoColorService
    {
        [OperationContract]
        ServiceResult GetACAdressetikette(out Ladelisteadressetiketten[] outList, int inDruckernummer);
    }

    public class VelravoColorService : IVelravoColorService
    {
        public static string LabelFile;
        private static readonly object FileLock = new object();

        public ServiceResult GetACAdressetikette(out Ladelisteadressetiketten[] outList, int inDruckernummer)
        {
            List<Ladelisteadressetiketten> liLabels = new List<Ladelisteadressetiketten>();
            lock (FileLock)
            {
                List<string> liRest = new List<string>();
                foreach (string sLine in File.ReadAllLines(LabelFile))
                {
                    string[] f = sLine.Split(';');
                    if (f.Length < 12 || int.Parse(f[0]) != inDruckernummer)
                    {
                        liRest.Add(sLine);
                        continue;
                    }
                    liLabels.Add(new Ladelisteadressetiketten
                    {
                        Druckernummer = inDruckernummer, Depot = f[1], Name1 = f[2], Name2 = f[3], Strasse = f[4],
                        Land_PLZ_Ort_Provinz = f[5], Kartone = f[6], FraechterNameOrt = f[7], Barcode = f[8],
                        Doknummer = f[9], KartonNr = f[10], AnzahlKartone = f[11]
                    });
                }
                File.WriteAllLines(LabelFile, liRest);
            }
            Console.WriteLine("GetACAdressetikette({0}): {1} label(s)", inDruckernummer, liLabels.Count);
            outList = liLabels.ToArray();
            return new ServiceResult { ResultOK = true };
        }
    }

    internal static class Program
    {
        private static void Main(string[] args)
        {
            VelravoColorService.LabelFile = args[1];
            ServiceHost oHost = new ServiceHost(typeof(VelravoColorService), new Uri(args[0]));
            oHost.AddServiceEndpoint(typeof(IVelravoColorService), new BasicHttpBinding(), "");
            oHost.Open();
            Console.WriteLine("Label service on " + args[0] + " serving " + args[1]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
