//-----------------------------------------------------------------
// File: SnowFlakeCollection.cs
// SnowFlakes Project...
//-----------------------------------------------------------------
using System.Collections.ObjectModel;

namespace Snowflakes
{
    /// <summary>
    /// Holds every Snowflake that Window1 creates, in load order; the window picks flakes here by
    /// index for enlarging and by name when an animation completes.
    /// </summary>
    public class SnowflakeCollection
    {

        private ObservableCollection<Snowflake> snowflakeCollection = new ObservableCollection<Snowflake>();
        public ObservableCollection<Snowflake> SnowflakeCol
        {
            get { return snowflakeCollection; }
        }
    }
}
