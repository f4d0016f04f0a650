/*
 * Wraps a list of AbstractSetting for XML. Each entry is written as a SettingListItem inside
 * ListItems through AbstractSettingXmlSerializer, so the concrete setting type travels with it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data
{
  [XmlRoot("SettingsList")]
  public class SettingsList
  {
    /// <summary>
    /// Created in the parameterless constructor. Settings has no setter, so this list instance is
    /// the one that holds every item.
    /// </summary>
    private List<AbstractSetting> settings;

    [XmlArrayItem("SettingListItem", Type = typeof(AbstractSettingXmlSerializer<AbstractSetting>))]
    [XmlArray("ListItems")]    
    public List<AbstractSetting> Settings
    {
      get { return this.settings; }
    }

    public SettingsList()
    {
        this.settings = new List<AbstractSetting>();
    }

    /// <summary>
    /// converts a dictionary (name value pairs) to an xml list
    /// </summary>
    /// <param name="dictionary">the dictionary</param>
    public SettingsList(Dictionary<string, AbstractSetting> dictionary) : this()
    {
      AbstractSetting setting;
      foreach (string key in dictionary.Keys)
      {
        setting = null;
        if (dictionary.TryGetValue(key, out setting))
        {
          // A setting without a Key takes the dictionary key, which changes the setting object
          // itself. Null values are skipped.
          if (setting != null && string.IsNullOrEmpty(setting.Key))
          {
            setting.Key = key;
          }
          if (setting != null)
          {
            this.settings.Add(setting);
          }
        }
      }
    }
  }
}
