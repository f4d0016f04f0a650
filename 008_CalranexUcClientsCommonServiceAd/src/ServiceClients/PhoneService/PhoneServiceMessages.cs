namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class enrollCertificateRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.phone.v2.soap.uc.calranex.com", Order=0)]
        public enrollCertificate enrollCertificate;
        
        public enrollCertificateRequest()
        {
        }
        
        public enrollCertificateRequest(enrollCertificate enrollCertificate)
        {
            this.enrollCertificate = enrollCertificate;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.phone.v2.soap.uc.calranex.com")]
    public class enrollCertificateResponse
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class enrollCertificateResponse1
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.phone.v2.soap.uc.calranex.com", Order=0)]
        public enrollCertificateResponse enrollCertificateResponse;
        
        public enrollCertificateResponse1()
        {
        }
        
        public enrollCertificateResponse1(enrollCertificateResponse enrollCertificateResponse)
        {
            this.enrollCertificateResponse = enrollCertificateResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.phone.v2.soap.uc.calranex.com")]
    public class initialize
    {
        private string clientIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId
        {
            get
            {
                return this.clientIdField;
            }
            set
            {
                this.clientIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class initializeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.phone.v2.soap.uc.calranex.com", Order=0)]
        public initialize initialize;
        
        public initializeRequest()
        {
        }
        
        public initializeRequest(initialize initialize)
        {
            this.initialize = initialize;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.phone.v2.soap.uc.calranex.com")]
    public class initializeResponse
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class initializeResponse1
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.phone.v2.soap.uc.calranex.com", Order=0)]
        public initializeResponse initializeResponse;
        
        public initializeResponse1()
        {
        }
        
        public initializeResponse1(initializeResponse initializeResponse)
        {
            this.initializeResponse = initializeResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.phone.v2.soap.uc.calranex.com")]
    public class getCallStatistics
    {
        private string clientIdField;
        
        private string conversationIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId
        {
            get
            {
                return this.clientIdField;
            }
            set
            {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string conversationId
        {
            get
            {
                return this.conversationIdField;
            }
            set
            {
                this.conversationIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getCallStatisticsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.phone.v2.soap.uc.calranex.com", Order=0)]
        public getCallStatistics getCallStatistics;
        
        public getCallStatisticsRequest()
        {
        }
        
        public getCallStatisticsRequest(getCallStatistics getCallStatistics)
        {
            this.getCallStatistics = getCallStatistics;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.phone.v2.soap.uc.calranex.com")]
    public class getCallStatisticsResponse
    {
        private CallStatistics callStatisticsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public CallStatistics callStatistics
        {
            get
            {
                return this.callStatisticsField;
            }
            set
            {
                this.callStatisticsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getCallStatisticsResponse1
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.phone.v2.soap.uc.calranex.com", Order=0)]
        public getCallStatisticsResponse getCallStatisticsResponse;
        
        public getCallStatisticsResponse1()
        {
        }
        
        public getCallStatisticsResponse1(getCallStatisticsResponse getCallStatisticsResponse)
        {
            this.getCallStatisticsResponse = getCallStatisticsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.phone.v2.soap.uc.calranex.com")]
    public class deleteCtlFile
    {
        private string clientIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string clientId
        {
            get
            {
                return this.clientIdField;
            }
            set
            {
                this.clientIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteCtlFileRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.phone.v2.soap.uc.calranex.com", Order=0)]
        public deleteCtlFile deleteCtlFile;
        
        public deleteCtlFileRequest()
        {
        }
        
        public deleteCtlFileRequest(deleteCtlFile deleteCtlFile)
        {
            this.deleteCtlFile = deleteCtlFile;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://service.phone.v2.soap.uc.calranex.com")]
    public class deleteCtlFileResponse
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteCtlFileResponse1
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.phone.v2.soap.uc.calranex.com", Order=0)]
        public deleteCtlFileResponse deleteCtlFileResponse;
        
        public deleteCtlFileResponse1()
        {
        }
        
        public deleteCtlFileResponse1(deleteCtlFileResponse deleteCtlFileResponse)
        {
            this.deleteCtlFileResponse = deleteCtlFileResponse;
        }
    }
}
