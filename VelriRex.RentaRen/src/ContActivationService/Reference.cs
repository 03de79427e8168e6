namespace VelriRex.RentaRen.ContActivationService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void ActivateCompletedEventHandler(object sender, ActivateCompletedEventArgs e);
}
