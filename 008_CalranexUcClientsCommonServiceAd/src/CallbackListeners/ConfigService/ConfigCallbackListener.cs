using ConfigDataType = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType;
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://config.v2.soap.uc.calranex.com/types")]
    public class Config {
        
        private ConfigDataType configTypeField;
        
        private ConfigElement[] configField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ConfigDataType configType {
            get {
                return this.configTypeField;
            }
            set {
                this.configTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("config", Order=1)]
        public ConfigElement[] config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://config.v2.soap.uc.calranex.com/types")]
    public class ConfigElement {
        
        private string configKeyField;
        
        private string configValueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string configKey {
            get {
                return this.configKeyField;
            }
            set {
                this.configKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string configValue {
            get {
                return this.configValueField;
            }
            set {
                this.configValueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onConfigDataCreated", WrapperNamespace="http://client.config.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onConfigDataCreated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType configType;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=3)]
        public string key;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=4)]
        public string value;
        
        public onConfigDataCreated() {
        }
        
        public onConfigDataCreated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType configType, string key, string value) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.configType = configType;
            this.key = key;
            this.value = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onConfigDataDeleted", WrapperNamespace="http://client.config.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onConfigDataDeleted {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType configType;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=3)]
        public string key;
        
        public onConfigDataDeleted() {
        }
        
        public onConfigDataDeleted(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType configType, string key) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.configType = configType;
            this.key = key;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onConfigDataUpdated", WrapperNamespace="http://client.config.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onConfigDataUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType configType;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=3)]
        public string key;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=4)]
        public string value;
        
        public onConfigDataUpdated() {
        }
        
        public onConfigDataUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType configType, string key, string value) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.configType = configType;
            this.key = key;
            this.value = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onConfigSnapshot", WrapperNamespace="http://client.config.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onConfigSnapshot {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("configs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.Config[] configs;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", Order=3)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.ConfigCapability[] capabilities;
        
        public onConfigSnapshot() {
        }
        
        public onConfigSnapshot(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.Config[] configs, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.ConfigCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.configs = configs;
            this.capabilities = capabilities;
        }
    }
}
