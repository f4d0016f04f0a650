/*
 * Stores a sort direction and a sort type as a keyed AbstractSetting. SaveSort writes one of these
 * into the dictionary of a ControlSetting.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using log4net;
using System.Reflection;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data
{
  public class SortSetting : AbstractSetting
  {
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    [XmlEnum("Direction")]
    private ListSortDirection direction;
    [XmlEnum("SortType")]
    private SortType type;

    public ListSortDirection Direction
    {
      get { return this.direction; }
      set { this.direction = value; }
    }

    public SortType Type
    {
      get { return this.type; }
      set { this.type = value; }
    }

    private SortDescriptionCollection defaultSort = new SortDescriptionCollection();

    public SortSetting()
    {
    }
    public SortSetting(string key)
      : base(key)
    {

    }

    /// <summary>
    /// Keeps the given collection as defaultSort. Direction and type keep their default values.
    /// </summary>
    public SortSetting(string key, SortDescriptionCollection sort)
      : this(key)
    {
      defaultSort = sort;
    }

    /// <summary>
    /// creates a sort setting based on a custom sort description
    /// </summary>
    /// <param name="key"></param>
    /// <param name="customSortDescription"></param>
    public SortSetting(string key, CustomSortDescription customSortDescription) : this (key)
    {
      // Only direction and type are copied from the descriptor, and the descriptor itself is not
      // kept.
      this.direction = customSortDescription.Direction;
      this.type = customSortDescription.Type;
    }


    /// <summary>
    /// A null descriptor returns false and leaves the dictionary untouched. Otherwise any entry
    /// under key is removed first, so Add never meets an existing key and the new setting takes its
    /// place. The method then returns true.
    /// </summary>
    public static bool SaveSort(string key, ControlSetting DefaultSetting, CustomSortDescription sortDescriptor)
    {
      if (sortDescriptor != null)
      {
            if (DefaultSetting.ControlSettingsDictionary.ContainsKey(key))
          {
              DefaultSetting.ControlSettingsDictionary.Remove(key);
          }
            DefaultSetting.ControlSettingsDictionary.Add(key, new SortSetting(key, sortDescriptor));
        return true;
      }
      return false;
    }

  }
}
