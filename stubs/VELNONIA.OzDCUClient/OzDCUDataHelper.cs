// Stand-in for the lidar unit's record conversion (VELNONIA.OzDCUData).
namespace VELNONIA.OzDCUData
{
    using System;
    using System.Globalization;
    using System.Linq;
    using VELNONIA.OzData;

    public static class OzDCUDataHelper
    {
        // A record as the unit sends it: ISO time, then the values.
        public static OzRawData ToOzRawData(string record)
        {
            if (record == null) return null;
            string[] parts = record.Split(' ');
            return new OzRawData
            {
                Time = DateTime.Parse(parts[0], CultureInfo.InvariantCulture),
                Values = parts.Skip(1).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()
            };
        }
    }
}
