namespace IEEE1888サーバデータ取得.IEEE1888
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public enum queryType
    {
        
        storage,
        
        stream,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public enum attrNameType
    {
        
        time,
        
        value,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public enum selectType
    {
        
        minimum,
        
        maximum,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public enum trapType
    {
        
        changed,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public partial class transport
    {
        public header header;

        public body body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public partial class header
    {
        public OK OK;

        public error error;

        public query query;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public partial class OK
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public partial class error
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public partial class query
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public queryType type;

        [System.Xml.Serialization.XmlElementAttribute("key")]
        public key[] key;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public partial class key
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public attrNameType attrName;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public selectType select;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool selectSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public partial class body
    {
        [System.Xml.Serialization.XmlElementAttribute("pointSet")]
        public pointSet[] pointSet;

        [System.Xml.Serialization.XmlElementAttribute("point")]
        public point[] point;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public partial class pointSet
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public partial class point
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id;

        [System.Xml.Serialization.XmlElementAttribute("value")]
        public value[] value;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8018")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://gutp.jp/fiap/2009/11/")]
    public partial class value
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime time;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="queryRQ", WrapperNamespace="http://soap.fiap.org/", IsWrapped=true)]
    public partial class queryRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://gutp.jp/fiap/2009/11/", Order=0)]
        public transport transport;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="queryRS", WrapperNamespace="http://soap.fiap.org/", IsWrapped=true)]
    public partial class queryResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://gutp.jp/fiap/2009/11/", Order=0)]
        public transport transport;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="dataRQ", WrapperNamespace="http://soap.fiap.org/", IsWrapped=true)]
    public partial class dataRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://gutp.jp/fiap/2009/11/", Order=0)]
        public transport transport;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="dataRS", WrapperNamespace="http://soap.fiap.org/", IsWrapped=true)]
    public partial class dataResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://gutp.jp/fiap/2009/11/", Order=0)]
        public transport transport;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://soap.fiap.org/", ConfigurationName="IEEE1888.FIAPServiceSoap")]
    public interface FIAPServiceSoap
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://soap.fiap.org/query", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        queryResponse query(queryRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://soap.fiap.org/data", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        dataResponse data(dataRequest request);
    }

    public partial class FIAPServiceSoapClient : System.ServiceModel.ClientBase<FIAPServiceSoap>, FIAPServiceSoap
    {
        // .NET には app.config が無いので、"FIAPServiceSoap" の指す SOAP 1.1 の BasicHttpBinding をここで作る
        public FIAPServiceSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
        }

        public queryResponse query(queryRequest request)
        {
            return base.Channel.query(request);
        }

        public void query(ref transport transport)
        {
            queryRequest request = new queryRequest();
            request.transport = transport;
            transport = this.query(request).transport;
        }

        public dataResponse data(dataRequest request)
        {
            return base.Channel.data(request);
        }
    }
}
