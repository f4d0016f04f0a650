using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters
{
    /// <summary>
    /// This converter is used to take a string in the CurrentCulture's DateTimeFormat.ShortTimePatern
    /// and produce a width (in double).  This is used to render the styling for the TimeStamp table column, since
    /// in other cultures (such as many languages), they have long time stamp patterns we need to adjust styles for.
    /// 
    /// One width for a column, a bit shorter one for textblocks, since they also
    /// have a Chrome to the left and right that we have to take into account
    /// 
    /// Expects an arguemnt of either : timeStamp for the table. or textBlock for the individual items
    /// </summary>
    [XmlRootAttribute( Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:CultureToTimestampWidthConverter" )]
    [XmlType( Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:CultureToTimestampWidthConverter" )]
    public class CultureToTimestampWidthConverter : IValueConverter
    {
        private static Dictionary<string, int> timestampPattern;
        private static Dictionary<string, int> timestampPatternTextblock;
        
        #region IValueConverter methods implementation

        /// <summary>
        /// Converts the culture as a string into the current Columns widths allowed based on Global timestamptWidths
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            // The bound value and the culture argument are ignored; the width comes only from
            // CurrentCulture's ShortTimePattern. A null parameter throws NullReferenceException.
            if( parameter.Equals( "TableColumn" ) )
            {
                // The result is a boxed double, as the summary describes the width.
                return (double)getTimestamptWidthForCulture( System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern );
            }
            else
            {
                return (double)getTextBlockTimestamptWidthForCulture( System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern );
            }

        }

        public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// Given a culture return a width.TableColumn Width
        /// </summary>
        /// <param name="currentCulture">string currentCulture  is  CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern</param>
        /// <returns> a Global Value that will be the width if we find a match</returns>
        public static int getTimestamptWidthForCulture( string currentCulture )
        {
            // The table is built lazily without a lock, so concurrent first calls could each
            // rebuild it; reads are unaffected once the table is built.
            if( timestampPattern == null )
            {
                BuildDictionary();
            }

            // Lookups are exact, case-sensitive matches on the pattern string; for example,
            // "HH:mm" gives 33, while an unlisted pattern gets the default.
            if( timestampPattern.ContainsKey( currentCulture ) )
            {
                return timestampPattern[currentCulture];
            }
            // Default for unlisted patterns; it is close to the 12-hour "h:mm tt" width of 54.
            return 55;
        }

        /// <summary>
        /// Taking a culture determines a Global value for the width the
        /// timestamp timestamptWidth
        /// This width is for the individual textblock timestamps
        /// </summary>
        /// <param name="currentCulture">CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern</param>
        /// <returns></returns>
        public static int getTextBlockTimestamptWidthForCulture( string currentCulture )
        {
            if( timestampPatternTextblock == null )
            {
                BuildTextBlockDictionary();
            }

            if( timestampPatternTextblock.ContainsKey( currentCulture ) )
            {
                return timestampPatternTextblock[currentCulture];
            }
            // The textblock default of 58 is 3 more than the column default of 55, mirroring how
            // each textblock entry is wider than its column entry.
            return 58;
        }

        private static void BuildDictionary()
        {
            timestampPattern = new Dictionary<string, int>();
            // Widths grow with pattern length: 24-hour h:mm 33, with seconds 48, 12-hour 54,
            // seconds with AM/PM 69. A leading AM/PM designator ("tt h:mm") gets more, at 60 and
            // 82.
            timestampPattern.Add( "H.mm", 33 );
            timestampPattern.Add( "H:mm", 33 );
            timestampPattern.Add( "HH.mm", 33 );
            timestampPattern.Add( "HH:mm", 33 );
            timestampPattern.Add( "h:mm tt", 54 );
            timestampPattern.Add( "h:mm.tt", 54 );
            timestampPattern.Add( "hh:mm tt", 54 );
            timestampPattern.Add( "tt h:mm", 60 );
            timestampPattern.Add( "tt hh:mm", 60 );
            timestampPattern.Add( "H:mm:ss", 48 );
            timestampPattern.Add( "HH.mm.ss", 48 );
            timestampPattern.Add( "HH:mm:ss", 48 );
            timestampPattern.Add( "H:mm:ss tt", 69 );
            timestampPattern.Add( "hh:mm:ss tt", 69 );
            timestampPattern.Add( "h:mm:ss tt", 69 );
            timestampPattern.Add( "tt h:mm:ss", 82 );

        }
        private static void BuildTextBlockDictionary()
        {
            timestampPatternTextblock = new Dictionary<string, int>();
            // Each textblock entry is the column width plus 2 or 3; for example, 33 becomes 35, 54
            // becomes 56, and 82 becomes 85. Keep the two tables in step when adding patterns.
            timestampPatternTextblock.Add( "H.mm", 35 );
            timestampPatternTextblock.Add( "H:mm", 35 );
            timestampPatternTextblock.Add( "HH.mm", 35 );
            timestampPatternTextblock.Add( "HH:mm", 35 );
            timestampPatternTextblock.Add( "h:mm tt", 56 );
            timestampPatternTextblock.Add( "h:mm.tt", 56 );
            timestampPatternTextblock.Add( "hh:mm tt", 56 );
            timestampPatternTextblock.Add( "tt h:mm", 63 );
            timestampPatternTextblock.Add( "tt hh:mm", 63 );
            timestampPatternTextblock.Add( "H:mm:ss", 51 );
            timestampPatternTextblock.Add( "HH.mm.ss", 51 );
            timestampPatternTextblock.Add( "HH:mm:ss", 51 );
            timestampPatternTextblock.Add( "H:mm:ss tt", 72 );
            timestampPatternTextblock.Add( "hh:mm:ss tt", 72 );
            timestampPatternTextblock.Add( "h:mm:ss tt", 72 );
            timestampPatternTextblock.Add( "tt h:mm:ss", 85 );

        }
    }
}
