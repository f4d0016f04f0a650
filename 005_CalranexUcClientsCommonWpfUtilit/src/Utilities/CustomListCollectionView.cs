/*
 * Presents a ReadOnlyObservableCollection of dependency objects through
 * MappedCustomListCollectionView, with the source and view element types the same. Each
 * constructor forwards to the matching base constructor, always with IdentityMapping as the
 * mapping callback. Optional filtering logic, comparer, direction and property paths pass through
 * unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Collections.ObjectModel;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
  public class CustomListCollectionView<T> : MappedCustomListCollectionView<T, T> where T : DependencyObject
  {
    public CustomListCollectionView(ReadOnlyObservableCollection<T> baseCollection)
      : base(baseCollection, new CreateMappingCallback(IdentityMapping), null)
    {
    }

    public CustomListCollectionView(ReadOnlyObservableCollection<T> baseCollection, IComparer<T> sortBy, ListSortDirection sortDirection, params string [] paths)
      : base(baseCollection, new CreateMappingCallback(IdentityMapping), null, sortBy, sortDirection, paths)
    {
    }

    public CustomListCollectionView(ReadOnlyObservableCollection<T> baseCollection, ClientFilteringLogicCallback filteringLogic, IComparer<T> sortBy, ListSortDirection sortDirection, params string[] paths)
      : base(baseCollection, new CreateMappingCallback(IdentityMapping), null, filteringLogic, sortBy, sortDirection, paths)
    {
    }

    /// <summary>
    /// Returns the item itself, so view entries are the source objects, not copies.
    /// </summary>
    private static T IdentityMapping(T t)
    {
      return t;
    }
  }
}
