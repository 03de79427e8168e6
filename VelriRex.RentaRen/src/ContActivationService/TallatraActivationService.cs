// Stand-in for the licence activation web service proxy (the service can't be had): it always refuses.
namespace VelriRex.RentaRen.ContActivationService {
    public partial class TallatraActivationService {
        public string Url { get; set; }

        public string DownloadLicense(string serialNumber) {
            throw new System.Net.WebException("The licence activation service is not available.");
        }
    }
}
