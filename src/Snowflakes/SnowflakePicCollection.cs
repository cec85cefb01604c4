//-----------------------------------------------------------------
// File: SnowFlakePicCollection.cs
// SnowFlakes Project...
//-----------------------------------------------------------------
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace Snowflakes
{
    /// <summary>
    /// Holds one SnowflakePic for each .jpg file found, in the order Window1 loads them; each entry
    /// becomes a Snowflake at the same index.
    /// </summary>
    public class SnowflakePicCollection
    {
        private ObservableCollection<SnowflakePic> snowflakePicsCollection= new ObservableCollection<SnowflakePic>();
        public ObservableCollection<SnowflakePic> SnowflakePicsCollection
        {
            get { return snowflakePicsCollection; }
        }
    }
}
