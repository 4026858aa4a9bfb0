namespace EtikettenPrintService.AmonncolorService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceResult", Namespace="http://schemas.datacontract.org/2004/07/RALNONO.Radix.Interface")]
    [System.SerializableAttribute()]
    public partial class ServiceResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EtikettenPrintService.AmonncolorService.Errormessage[] ErrormessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExceptionStacktraceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExceptionmessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ResultNrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ResultOKField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ResultWithWarningField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EtikettenPrintService.AmonncolorService.Errormessage[] Errormessage {
            get {
                return this.ErrormessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrormessageField, value) != true)) {
                    this.ErrormessageField = value;
                    this.RaisePropertyChanged("Errormessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExceptionStacktrace {
            get {
                return this.ExceptionStacktraceField;
            }
            set {
                if ((object.ReferenceEquals(this.ExceptionStacktraceField, value) != true)) {
                    this.ExceptionStacktraceField = value;
                    this.RaisePropertyChanged("ExceptionStacktrace");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Exceptionmessage {
            get {
                return this.ExceptionmessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ExceptionmessageField, value) != true)) {
                    this.ExceptionmessageField = value;
                    this.RaisePropertyChanged("Exceptionmessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ResultNr {
            get {
                return this.ResultNrField;
            }
            set {
                if ((this.ResultNrField.Equals(value) != true)) {
                    this.ResultNrField = value;
                    this.RaisePropertyChanged("ResultNr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResultOK {
            get {
                return this.ResultOKField;
            }
            set {
                if ((this.ResultOKField.Equals(value) != true)) {
                    this.ResultOKField = value;
                    this.RaisePropertyChanged("ResultOK");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResultWithWarning {
            get {
                return this.ResultWithWarningField;
            }
            set {
                if ((this.ResultWithWarningField.Equals(value) != true)) {
                    this.ResultWithWarningField = value;
                    this.RaisePropertyChanged("ResultWithWarning");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Errormessage", Namespace="http://schemas.datacontract.org/2004/07/RALNONO.Radix.Interface")]
    [System.SerializableAttribute()]
    public partial class Errormessage : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LanguageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguageField, value) != true)) {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Ladelisteadressetiketten", Namespace="http://schemas.datacontract.org/2004/07/RALNONO.Radix.Interface")]
    [System.SerializableAttribute()]
    public partial class Ladelisteadressetiketten : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdrIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AnzahlKartoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DepotField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DokbemerkungField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DokkjahrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DoknummerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DruckernummerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short DruckkopienField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FakschabkodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FraechterNameOrtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KartonNrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KartoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Land_PLZ_Ort_ProvinzField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Name1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Name2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StrasseField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AdrID {
            get {
                return this.AdrIDField;
            }
            set {
                if ((object.ReferenceEquals(this.AdrIDField, value) != true)) {
                    this.AdrIDField = value;
                    this.RaisePropertyChanged("AdrID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AnzahlKartone {
            get {
                return this.AnzahlKartoneField;
            }
            set {
                if ((object.ReferenceEquals(this.AnzahlKartoneField, value) != true)) {
                    this.AnzahlKartoneField = value;
                    this.RaisePropertyChanged("AnzahlKartone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Barcode {
            get {
                return this.BarcodeField;
            }
            set {
                if ((object.ReferenceEquals(this.BarcodeField, value) != true)) {
                    this.BarcodeField = value;
                    this.RaisePropertyChanged("Barcode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Depot {
            get {
                return this.DepotField;
            }
            set {
                if ((object.ReferenceEquals(this.DepotField, value) != true)) {
                    this.DepotField = value;
                    this.RaisePropertyChanged("Depot");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dokbemerkung {
            get {
                return this.DokbemerkungField;
            }
            set {
                if ((object.ReferenceEquals(this.DokbemerkungField, value) != true)) {
                    this.DokbemerkungField = value;
                    this.RaisePropertyChanged("Dokbemerkung");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dokkjahr {
            get {
                return this.DokkjahrField;
            }
            set {
                if ((object.ReferenceEquals(this.DokkjahrField, value) != true)) {
                    this.DokkjahrField = value;
                    this.RaisePropertyChanged("Dokkjahr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Doknummer {
            get {
                return this.DoknummerField;
            }
            set {
                if ((object.ReferenceEquals(this.DoknummerField, value) != true)) {
                    this.DoknummerField = value;
                    this.RaisePropertyChanged("Doknummer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Druckernummer {
            get {
                return this.DruckernummerField;
            }
            set {
                if ((this.DruckernummerField.Equals(value) != true)) {
                    this.DruckernummerField = value;
                    this.RaisePropertyChanged("Druckernummer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short Druckkopien {
            get {
                return this.DruckkopienField;
            }
            set {
                if ((this.DruckkopienField.Equals(value) != true)) {
                    this.DruckkopienField = value;
                    this.RaisePropertyChanged("Druckkopien");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fakschabkode {
            get {
                return this.FakschabkodeField;
            }
            set {
                if ((object.ReferenceEquals(this.FakschabkodeField, value) != true)) {
                    this.FakschabkodeField = value;
                    this.RaisePropertyChanged("Fakschabkode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FraechterNameOrt {
            get {
                return this.FraechterNameOrtField;
            }
            set {
                if ((object.ReferenceEquals(this.FraechterNameOrtField, value) != true)) {
                    this.FraechterNameOrtField = value;
                    this.RaisePropertyChanged("FraechterNameOrt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KartonNr {
            get {
                return this.KartonNrField;
            }
            set {
                if ((object.ReferenceEquals(this.KartonNrField, value) != true)) {
                    this.KartonNrField = value;
                    this.RaisePropertyChanged("KartonNr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Kartone {
            get {
                return this.KartoneField;
            }
            set {
                if ((object.ReferenceEquals(this.KartoneField, value) != true)) {
                    this.KartoneField = value;
                    this.RaisePropertyChanged("Kartone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Land_PLZ_Ort_Provinz {
            get {
                return this.Land_PLZ_Ort_ProvinzField;
            }
            set {
                if ((object.ReferenceEquals(this.Land_PLZ_Ort_ProvinzField, value) != true)) {
                    this.Land_PLZ_Ort_ProvinzField = value;
                    this.RaisePropertyChanged("Land_PLZ_Ort_Provinz");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name1 {
            get {
                return this.Name1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Name1Field, value) != true)) {
                    this.Name1Field = value;
                    this.RaisePropertyChanged("Name1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name2 {
            get {
                return this.Name2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Name2Field, value) != true)) {
                    this.Name2Field = value;
                    this.RaisePropertyChanged("Name2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Strasse {
            get {
                return this.StrasseField;
            }
            set {
                if ((object.ReferenceEquals(this.StrasseField, value) != true)) {
                    this.StrasseField = value;
                    this.RaisePropertyChanged("Strasse");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AmonncolorService.IVelravoColorService")]
    public interface IVelravoColorService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVelravoColorService/SetLieferscheinPalettendaten", ReplyAction="http://tempuri.org/IVelravoColorService/SetLieferscheinPalettendatenResponse")]
        EtikettenPrintService.AmonncolorService.ServiceResult SetLieferscheinPalettendaten(string inVklfsID, int inAnzahlPalettenEPAL, int inAnzahlPalettenEinweg, int inAnzahlPalettenLose);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVelravoColorService/GetACAdressetikette", ReplyAction="http://tempuri.org/IVelravoColorService/GetACAdressetiketteResponse")]
        EtikettenPrintService.AmonncolorService.ServiceResult GetACAdressetikette(out EtikettenPrintService.AmonncolorService.Ladelisteadressetiketten[] outList, int inDruckernummer);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public interface IVelravoColorServiceChannel : EtikettenPrintService.AmonncolorService.IVelravoColorService, System.ServiceModel.IClientChannel {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class VelravoColorServiceClient : System.ServiceModel.ClientBase<EtikettenPrintService.AmonncolorService.IVelravoColorService>, EtikettenPrintService.AmonncolorService.IVelravoColorService {
        
        public VelravoColorServiceClient() {
        }
        
        public VelravoColorServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public VelravoColorServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VelravoColorServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VelravoColorServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public EtikettenPrintService.AmonncolorService.ServiceResult SetLieferscheinPalettendaten(string inVklfsID, int inAnzahlPalettenEPAL, int inAnzahlPalettenEinweg, int inAnzahlPalettenLose) {
            return base.Channel.SetLieferscheinPalettendaten(inVklfsID, inAnzahlPalettenEPAL, inAnzahlPalettenEinweg, inAnzahlPalettenLose);
        }
        
        public EtikettenPrintService.AmonncolorService.ServiceResult GetACAdressetikette(out EtikettenPrintService.AmonncolorService.Ladelisteadressetiketten[] outList, int inDruckernummer) {
            return base.Channel.GetACAdressetikette(out outList, inDruckernummer);
        }
    }
}
