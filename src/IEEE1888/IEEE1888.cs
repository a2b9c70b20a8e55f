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
}
