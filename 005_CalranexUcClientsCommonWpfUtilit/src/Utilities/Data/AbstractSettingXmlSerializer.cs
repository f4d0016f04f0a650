using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data
{
  /// <summary>
  /// Wraps a setting so XmlSerializer can handle derived setting types. The concrete type travels
  /// in a "type" attribute as an assembly-qualified name.
  /// </summary>
  public class AbstractSettingXmlSerializer<AbstractSetting> : IXmlSerializable
  {
    /// <summary>
    /// Keeps the AbstractSetting that is being wrapped
    /// </summary>
    private AbstractSetting _data;

    #region Conversion Operators
    /// <summary>
    /// A null wrapper throws NullReferenceException here. The reverse conversion maps null to null.
    /// </summary>
    public static implicit operator AbstractSetting(AbstractSettingXmlSerializer<AbstractSetting> o)
    {
      return o.Data;
    }

    public static implicit operator AbstractSettingXmlSerializer<AbstractSetting>(AbstractSetting o)
    {
      if (o != null)
      {
        return new AbstractSettingXmlSerializer<AbstractSetting>(o);
      }
      return null;
    }

    #endregion

    /// <summary>
    /// Returns an <see cref="AbstractSetting"/> member of the serializer
    /// </summary>
    public AbstractSetting Data
    {
      get { return _data; }
      set { _data = value; }
    }

    /// <summary>
    /// Initializes an instance of the <see cref="AbstractSettingXmlSerializer<AbstractSetting>"/> class
    /// </summary>
    public AbstractSettingXmlSerializer()
    {
    }

    /// <summary>
    /// Initializes an instance of <see cref="AbstractSettingXmlSerializer<AbstractSetting>"/> class
    /// </summary>
    /// <param name="data"><see cref="AbstractSetting"/> object to be serialized</param>
    public AbstractSettingXmlSerializer(AbstractSetting data)
    {
      _data = data;
    }


    /// <summary>
    /// Required for the <see cref="IXmlSerializable"/> interface but returns a <see cref="XmlSchema"/> for the class - not utilised in this implementation.
    /// </summary> 
    /// <returns><see cref="XmlSchema"/> information for the class</returns>
    public XmlSchema GetSchema()
    {
      return null;
    }

    /// <summary> 
    /// Deserializes the Xml content in the reader into an instance of the <see cref="AbstractSetting"/> class 
    /// </summary>
    /// <param name="reader">Reader containing the Xml content to deserialize</param>
    public void ReadXml(XmlReader reader)
    {
      // Ensure the type specified in the Xml is an instance of the class
      string sTypeName = reader.GetAttribute("type");
      if (sTypeName == null)
      {
        throw new ArgumentNullException("Unable to Read Xml Data for Abstract Type '" + typeof(AbstractSetting).Name + "' because no 'type' attribute was specified in the XML.");
      }
      // We have a type - ensure it is a valid one
      Type type = Type.GetType(sTypeName);
      if (type == null)
      {
        throw new InvalidCastException("Unable to Read Xml Data for Abstract Type '" + typeof(AbstractSetting).Name + "' because the type specified in the XML was not found.");
      }
      // Ensure the type is a subclass of the "abstract" class.
      if (!type.IsSubclassOf(typeof(AbstractSetting)))
      {
        throw new InvalidCastException("Unable to Read Xml Data for Abstract Type '" + typeof(AbstractSetting).Name + "' because the Type specified in the XML differs ('" + type.Name + "').");
      }
      // We have a valid type - so move on
      reader.ReadStartElement();
      // Set the object itself
      this.Data = (AbstractSetting)new XmlSerializer(type).Deserialize(reader);

      reader.ReadEndElement();
    }

    /// <summary> 
    /// Serialises the instance of the <see cref="AbstractSetting"/> into Xml 
    /// </summary>
    /// <param name="writer">Writer to receive the created Xml</param> 
    public void WriteXml(XmlWriter writer)
    {
      // A null Data throws here. The written type name must stay loadable, or ReadXml will fail
      // with InvalidCastException.
      Type type = _data.GetType();
      writer.WriteAttributeString("type", type.AssemblyQualifiedName);
      new XmlSerializer(type).Serialize(writer, _data);
    }
  }
}
