using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data
{
  /// <summary>
  /// UI Resize Arguments (used in event passing from control to control)
  /// </summary>
  public class ResizeArgs
  {    
    private Size oldSize;
    private Size newSize;
    private bool hasWidthChanged = false;
    private bool hasHeightChanged = false;

    /// <summary>
    /// Old size
    /// </summary>
    public Size OldSize
    {
      get { return oldSize; }
      set { oldSize = value; }
    }

    /// <summary>
    /// New size
    /// </summary>
    public Size NewSize
    {
      get { return newSize; }
      set { newSize = value; }
    }

    /// <summary>
    /// has the width changed
    /// </summary>
    public bool HasWidthChange
    {
      get { return hasWidthChanged; }
      set { hasWidthChanged = value; }
    }

    /// <summary>
    /// has the height changed
    /// </summary>
    public bool HasHeightChange
    {
      get { return hasHeightChanged; }
      set { hasHeightChanged = value; }
    }

    /// <summary>
    /// Flags are set from exact inequality of width and height. For example, 100x50 resized to
    /// 120x50 sets only the width flag.
    /// </summary>
    public ResizeArgs(Size oldSize, Size newSize)
    {
      this.oldSize = oldSize;
      this.newSize = newSize;

      if (oldSize.Width != newSize.Width)
      {
        this.hasWidthChanged = true;
      }

      if (oldSize.Height != newSize.Height)
      {
        this.hasHeightChanged = true;
      }
    }

    /// <summary>
    /// The explicit flags overwrite the ones computed by the chained constructor.
    /// </summary>
    public ResizeArgs(Size oldSize, Size newSize, bool hasWidthChanged, bool hasHeightChanged)
      : this(oldSize, newSize)
    {
      this.hasWidthChanged = hasWidthChanged;
      this.hasHeightChanged = hasHeightChanged;
    }

    /// <summary>
    /// Returns old minus new, so growing gives negative values. For example, 100x50 to 120x60 gives
    /// -20x-10.
    /// </summary>
    public Size GetDeltaSize()
    {
        return new Size(
                           this.oldSize.Width - this.newSize.Width,
                           this.oldSize.Height - this.newSize.Height
        );
    }
  }
}
